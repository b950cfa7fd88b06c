// Stands for the half of App that Silverlight's build generates from App.xaml.
using System;
using System.Windows;

namespace SLDragDrop
{
	public partial class App : Application
	{
		public void InitializeComponent()
		{
			Application.LoadComponent(this, new Uri("/SLDragDrop;component/App.xaml", UriKind.Relative));
		}
	}
}
