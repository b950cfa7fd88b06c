/*
 * Holds a row's display name and announces each change so bound grids refresh.
 */
using Telerik.Windows.Controls;

namespace SLDragDrop
{
	public class Production : ViewModelBase
	{
		private string name;
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				name = value;
				// Fires on every assignment, even when the new value equals the old.
				OnPropertyChanged("Name");
			}
		}
	}
}
