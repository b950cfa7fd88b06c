// Stands for the half of MainPage that Silverlight's build generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SLDragDrop
{
	public partial class MainPage : UserControl
	{
		internal Grid LayoutRoot;
		internal RadGridView GridView2;
		internal RadGridView GridView4;

		public void InitializeComponent()
		{
			Application.LoadComponent(this, new Uri("/SLDragDrop;component/MainPage.xaml", UriKind.Relative));
			this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
			this.GridView2 = (RadGridView)this.FindName("GridView2");
			this.GridView4 = (RadGridView)this.FindName("GridView4");
		}
	}
}
