// The start: plays the Silverlight plug-in's part, as README.md tells.
using System;
using System.Linq;
using System.Windows;
using SLDragDrop;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;

App app = new App();
app.Run(Show, Drag);

RadGridView Grid(string name)
{
	return (RadGridView)((FrameworkElement)app.RootVisual).FindName(name);
}

// Read from the item through the column's binding path.
string Text(object item)
{
	return item.GetType().GetProperty(Grid("GridView2").Columns[0].DataMemberBinding.Path).GetValue(item) + "";
}

void Show()
{
	foreach (string name in new[] { "GridView2", "GridView4" })
	{
		Console.WriteLine(name + ": " + Grid(name).Columns[0].Header);
		foreach (GridViewRow row in Grid(name).Rows)
		{
			Console.WriteLine("\t" + Text(row.Item));
		}
	}
}

// A row by its text, else an element by its name; "-" names nothing: off the page.
FrameworkElement Find(string argument)
{
	GridViewRow row = Grid("GridView2").Rows.Concat(Grid("GridView4").Rows).FirstOrDefault(candidate => Text(candidate.Item) == argument);
	return row ?? ((FrameworkElement)app.RootVisual).FindName(argument) as FrameworkElement;
}

void Drag()
{
	if (args.Length > 0)
	{
		FrameworkElement source = Find(args[0]) ?? throw new ArgumentException("Nothing on the page is named " + args[0]);
		DragDropOptions options = RadDragAndDropManager.DoDragDrop(source, args.Skip(1).Select(Find).ToArray());
		// A drag without a move gets no cue.
		TreeListViewDragCue cue = options?.DragCue as TreeListViewDragCue;
		Console.WriteLine(cue == null ? "No drag started." : "Drag cue: " + string.Join(", ", cue.ItemsSource.Cast<object>().Select(Text)) + "; " + cue.DragActionContent + "; drop possible: " + cue.IsDropPossible);
	}
}
