/*
 * Runs the page headless and checks what it builds and how it answers drags, with console output
 * captured per test so that messages and browser calls can be asserted. xUnit makes a new instance
 * for each test, so each one gets a fresh App, page and output buffer. The Drag helper feeds
 * DoDragDrop a fixed source row and a path of elements.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SLDragDrop;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using Xunit;

public class Tests
{
	private readonly App app = new App();

	private readonly StringWriter output = new StringWriter();

	public Tests()
	{
		// The tests of one class run one at a time.
		Console.SetOut(this.output);
		// With no inputs, Run only raises Startup and Exit, and Startup is expected to set
		// RootVisual to the page.
		this.app.Run();
	}

	private RadGridView Grid(string name)
	{
		return (RadGridView)((MainPage)this.app.RootVisual).FindName(name);
	}

	// Drags source3 over each element in turn, then releases.
	private TreeListViewDragCue Drag(params FrameworkElement[] over)
	{
		// Rows builds fresh rows on each read, each with its grid as parent, so drag flags and
		// handlers are looked up through the grid; row 3 holds the item named source3.
		return (TreeListViewDragCue)RadDragAndDropManager.DoDragDrop(this.Grid("GridView2").Rows[3], over).DragCue;
	}

	[Fact]
	public void StartupBuildsMainPageWithBothGridsInItsLayoutRoot()
	{
		MainPage page = Assert.IsType<MainPage>(this.app.RootVisual);
		Grid root = Assert.IsType<Grid>(page.Content);
		Assert.Equal(new[] { this.Grid("GridView2"), this.Grid("GridView4") }, root.Children);
	}

	[Fact]
	public void TheGridsListTheirOwnProductsUnderProductName()
	{
		foreach (string name in new[] { "GridView2 source", "GridView4 destination" })
		{
			RadGridView grid = this.Grid(name.Split(' ')[0]);
			Assert.Equal("Product Name", Assert.Single(grid.Columns).Header);
			Assert.Equal(Enumerable.Range(0, 10).Select(index => name.Split(' ')[1] + index), grid.Rows.Select(row => ((Production)row.Item).Name));
		}
	}

	[Fact]
	public void AnUnhandledErrorIsReportedToTheBrowserAndTheApplicationGoesOn()
	{
		bool next = false;
		// The second action only runs if the first one's error is marked handled.
		this.app.Run(() => throw new Exception("a \"b\""), () => next = true);
		Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b'", this.output.ToString());
		Assert.True(next);
	}

	[Fact]
	public void EverySetOfNameRaisesPropertyChanged()
	{
		Production production = new Production();
		int changes = 0;
		production.PropertyChanged += (sender, e) => changes += e.PropertyName == "Name" ? 1 : 0;
		production.Name = "a";
		// Assigning the same value again still counts as a change, so the total is two.
		production.Name = "a";
		Assert.Equal(2, changes);
	}

	[Fact]
	public void OnlyARowStartsADragAndItsCueListsItsItem()
	{
		Assert.Equal("source3", ((Production)Assert.Single(this.Drag(this.Grid("GridView2")).ItemsSource)).Name);
		Assert.Null(RadDragAndDropManager.DoDragDrop(this.Grid("GridView2"), this.Grid("GridView4")));
	}

	[Fact]
	public void ADropOnAGridChangesTheCueAndShowsTheMessageButMovesNothing()
	{
		TreeListViewDragCue cue = this.Drag(this.Grid("GridView2"), this.Grid("GridView4"));
		Assert.Equal("Change the status of the item.", cue.DragActionContent);
		Assert.True(cue.IsDropPossible);
		// Trim drops the line ending MessageBox.Show writes; the message comes from DropComplete,
		// which follows only because the last move left DropPossible.
		Assert.Equal("TODO: Change the status of the issue here.", this.output.ToString().Trim());
		Assert.All(new[] { "GridView2", "GridView4" }, name => Assert.Equal(10, this.Grid(name).Rows.Count));
	}

	[Fact]
	public void LeavingThePageClearsTheCueAndDropsNothing()
	{
		// Moving off the page raises DropImpossible on GridView4, so no DropComplete follows and
		// nothing is written.
		TreeListViewDragCue cue = this.Drag(this.Grid("GridView4"), null);
		Assert.Null(cue.DragActionContent);
		Assert.False(cue.IsDropPossible);
		Assert.Equal("", this.output.ToString());
	}
}
