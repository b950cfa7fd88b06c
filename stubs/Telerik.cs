// A small working replacement for the third-party grid and drag-and-drop controls: only what the
// page, its XAML and the example call. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
	public class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public class GridViewDataColumn
	{
		public Binding DataMemberBinding { get; set; }

		public object Header { get; set; }
	}

	public class RadGridView : FrameworkElement
	{
		public List<GridViewDataColumn> Columns { get; } = new();

		public IEnumerable ItemsSource { get; set; }

		// The grid is each row's parent, so that events travel up from it.
		public List<GridViewRow> Rows => this.ItemsSource.Cast<object>().Select(item => new GridViewRow { Item = item, Parent = this }).ToList();
	}

	public class TreeListViewDragCue
	{
		public IEnumerable ItemsSource { get; set; }

		public object DragActionContent { get; set; }

		public bool IsDropPossible { get; set; }
	}
}

namespace Telerik.Windows.Controls.GridView
{
	public class GridViewRow : FrameworkElement
	{
		public object Item { get; set; }
	}
}

namespace Telerik.Windows.Controls.DragDrop
{
	public enum DragStatus
	{
		DragQuery,
		DragInProgress,
		DropDestinationQuery,
		DropSourceQuery,
		DropPossible,
		DropImpossible,
		DropComplete
	}

	public class DragDropOptions
	{
		public FrameworkElement Source { get; set; }

		public FrameworkElement Destination { get; set; }

		public DragStatus Status { get; set; }

		public object Payload { get; set; }

		public object DragCue { get; set; }
	}

	public class DragDropEventArgs : EventArgs
	{
		public DragDropOptions Options { get; set; }

		public bool Handled { get; set; }
	}

	public class DragDropQueryEventArgs : DragDropEventArgs
	{
		public bool? QueryResult { get; set; }
	}

	public static class RadDragAndDropManager
	{
		// Handlers and flags by element and kind; an info handler takes a query's arguments too.
		private static readonly Dictionary<(FrameworkElement, string), object> attached = new();

		public static void AddDragQueryHandler(FrameworkElement element, EventHandler<DragDropQueryEventArgs> handler)
		{
			Add(element, "DragQuery", handler);
		}

		public static void AddDragInfoHandler(FrameworkElement element, EventHandler<DragDropEventArgs> handler)
		{
			Add(element, "DragInfo", handler);
		}

		public static void AddDropQueryHandler(FrameworkElement element, EventHandler<DragDropQueryEventArgs> handler)
		{
			Add(element, "DropQuery", handler);
		}

		public static void AddDropInfoHandler(FrameworkElement element, EventHandler<DragDropEventArgs> handler)
		{
			Add(element, "DropInfo", handler);
		}

		public static void SetAllowDrag(FrameworkElement element, bool value)
		{
			attached[(element, "AllowDrag")] = value;
		}

		public static void SetAllowDrop(FrameworkElement element, bool value)
		{
			attached[(element, "AllowDrop")] = value;
		}

		// The mouse: pressed on source, moved over each element (null is off the page), released over
		// the last. Returns null where no drag started.
		public static DragDropOptions DoDragDrop(FrameworkElement source, params FrameworkElement[] over)
		{
			DragDropOptions options = new DragDropOptions { Source = source };
			if (!Allowed(source, "AllowDrag") || Raise(source, "DragQuery", options, DragStatus.DragQuery) != true)
			{
				return null;
			}
			foreach (FrameworkElement element in over)
			{
				Raise(source, "DragInfo", options, DragStatus.DragInProgress);
				FrameworkElement destination = element != null && Allowed(element, "AllowDrop") ? element : null;
				if (options.Destination != null && options.Destination != destination)
				{
					Raise(options.Destination, "DropInfo", options, DragStatus.DropImpossible);
				}
				options.Destination = destination;
				if (destination != null)
				{
					bool possible = Raise(destination, "DropQuery", options, DragStatus.DropDestinationQuery) == true;
					possible = Raise(source, "DragQuery", options, DragStatus.DropSourceQuery) == true && possible;
					Raise(destination, "DropInfo", options, possible ? DragStatus.DropPossible : DragStatus.DropImpossible);
				}
			}
			// The last move left DropPossible only over a destination that takes the drop.
			if (options.Status == DragStatus.DropPossible)
			{
				Raise(options.Destination, "DropInfo", options, DragStatus.DropComplete);
			}
			return options;
		}

		private static void Add(FrameworkElement element, string kind, EventHandler<DragDropQueryEventArgs> handler)
		{
			attached[(element, kind)] = (EventHandler<DragDropQueryEventArgs>)attached.GetValueOrDefault((element, kind)) + handler;
		}

		// The nearest element that sets the flag decides.
		private static bool Allowed(FrameworkElement element, string kind)
		{
			for (; element != null; element = element.Parent)
			{
				if (attached.TryGetValue((element, kind), out object value))
				{
					return (bool)value;
				}
			}
			return false;
		}

		// Raised on the element, then on each parent, until a handler marks it handled.
		private static bool? Raise(FrameworkElement element, string kind, DragDropOptions options, DragStatus status)
		{
			DragDropQueryEventArgs e = new DragDropQueryEventArgs { Options = options };
			options.Status = status;
			for (; element != null && !e.Handled; element = element.Parent)
			{
				if (attached.TryGetValue((element, kind), out object handler))
				{
					((EventHandler<DragDropQueryEventArgs>)handler)(element, e);
				}
			}
			return e.QueryResult;
		}
	}
}
