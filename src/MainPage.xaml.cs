using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.DragDrop;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;

namespace SLDragDrop
{
	public partial class MainPage : UserControl
	{
		/// <summary>
		/// Handlers are attached to the page itself, so drag and drop events routed up from rows in
		/// either grid reach the same four handlers.
		/// </summary>
		public MainPage()
		{
			InitializeComponent();

			// Loading sample data.
			LoadData();

			// Registering event handlers for the drag-and-drop operations.
			RadDragAndDropManager.AddDropQueryHandler(this, OnDropQuery);
			RadDragAndDropManager.AddDropInfoHandler(this, OnDropInfo);
			RadDragAndDropManager.AddDragQueryHandler(this, OnDragQuery);
			RadDragAndDropManager.AddDragInfoHandler(this, OnDragInfo);

			// Specifies that the controls in this layout root are allowed to initiate drag operations.
			RadDragAndDropManager.SetAllowDrag(this, true);
			// Specifies that the controls in this layout root can be used as drop targets.
			RadDragAndDropManager.SetAllowDrop(this, true);
		}

		private void LoadData()
		{
			// Each grid gets its own ten items, named "source0" to "source9" here and
			// "destination0" to "destination9" below, so rows show which grid they started in.
			var productSource = from index in Enumerable.Range(0, 10)
								select new Production()
								{
									Name = "source" + index
								};

			// An ObservableCollection lets the grid react when items are added or removed.
			ObservableCollection<Production> productionSource = new ObservableCollection<Production>(productSource);

			this.GridView2.ItemsSource = productionSource;

			var productSource2 = from index in Enumerable.Range(0, 10)
								 select new Production()
								 {
									 Name = "destination" + index
								 };

			ObservableCollection<Production> productionSource2 = new ObservableCollection<Production>(productSource2);

			this.GridView4.ItemsSource = productionSource2;
		}

		/// <summary>
		/// The OnDragInfo handler is used to define the drag cues which will be displayed when initiating a drag-and-drop in the current sample.
		/// </summary>
		private void OnDragInfo(object sender, DragDropEventArgs e)
		{
			// The cue is built on the first DragInProgress notification only, so the state that
			// OnDropInfo sets on it stays. It shows the payload as a one-item list.
			if (e.Options.Status == DragStatus.DragInProgress && e.Options.DragCue == null)
			{
				TreeListViewDragCue dragCue = new TreeListViewDragCue();
				dragCue.ItemsSource = new List<object> { e.Options.Payload };
				e.Options.DragCue = dragCue;
			}
		}

		/// <summary>
		/// The OnDragQuery handler is used to define the drag data that will be transferred and the type of DragAction.
		/// </summary>
		protected virtual void OnDragQuery(object sender, DragDropQueryEventArgs e)
		{
			// Only a GridViewRow can start a drag. Its bound item becomes the payload. Any other
			// source gets null rather than false.
			if (e.Options.Status == DragStatus.DragQuery)
			{
				GridViewRow row = e.Options.Source as GridViewRow;

				if (row != null)
				{
					//// Here you can check if row/issue can be dragged (is it allowed).

					// Set the item that will be dragged and its related control.
					e.Options.Payload = row.Item;

					e.QueryResult = true;
					// Marking the query handled stops it from travelling further up the tree.
					e.Handled = true;
				}
				else
				{
					e.QueryResult = null;
				}
			}
			else
			{
				// For every status other than DragQuery, the drag is allowed to continue.
				e.QueryResult = true;
			}
		}

		/// <summary>
		/// The OnDropInfo handler is used to respond to the drag related to the issue and set drag cues when needed.
		/// </summary>
		private void OnDropInfo(object sender, DragDropEventArgs e)
		{
			// This expects the cue created in OnDragInfo.
			TreeListViewDragCue dragCue = e.Options.DragCue as TreeListViewDragCue;

			if (e.Options.Status == DragStatus.DropPossible)
			{
				//// Here you can check if item can be dropped in this target (is it allowed).
				dragCue.DragActionContent = "Change the status of the item.";
				dragCue.IsDropPossible = true;
			}
			else if (e.Options.Status == DragStatus.DropImpossible)
			{
				// Leaving a target clears the action text and the cue's drop state.
				dragCue.DragActionContent = null;
				dragCue.IsDropPossible = false;
			}
			else if (e.Options.Status == DragStatus.DropComplete)
			{
				// Nothing moves between the two collections here. Only a message is shown.
				MessageBox.Show("TODO: Change the status of the issue here.");
			}
		}

		/// <summary>
		/// The OnDropQuery handler is used to track the Drop of the issue.
		/// </summary>
		private void OnDropQuery(object sender, DragDropQueryEventArgs e)
		{
			// Every drop is accepted, including onto the grid the row came from.
			//// Here if needed you can check if source is different from target and forbid the operation.

			e.QueryResult = true;
		}
	}
}
