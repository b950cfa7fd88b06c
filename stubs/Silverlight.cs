// A plain stand-in for the Silverlight plug-in and its browser: only what the page and the example
// call. The browser and the message box write to standard output.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
	public class UIElement
	{
	}

	public class FrameworkElement : UIElement
	{
		// Filled when this element's XAML is loaded.
		internal readonly Dictionary<string, object> names = new();

		public string Name { get; set; }

		public FrameworkElement Parent { get; internal set; }

		public object FindName(string name)
		{
			return this.names.GetValueOrDefault(name);
		}
	}

	public class StartupEventArgs : EventArgs
	{
	}

	public class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public Exception ExceptionObject { get; set; }

		public bool Handled { get; set; }
	}

	public class Application
	{
		public UIElement RootVisual { get; set; }

		public event EventHandler<StartupEventArgs> Startup;

		public event EventHandler Exit;

		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		// The host's part: an input that throws stops the rest only when its error is left unhandled.
		public void Run(params Action[] input)
		{
			this.Startup?.Invoke(this, new StartupEventArgs());
			foreach (Action action in input)
			{
				try
				{
					action();
				}
				catch (Exception exception)
				{
					ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
					this.UnhandledException?.Invoke(this, e);
					if (!e.Handled)
					{
						throw;
					}
				}
			}
			this.Exit?.Invoke(this, EventArgs.Empty);
		}

		// "/Assembly;component/Resource"
		public static void LoadComponent(object component, Uri resourceLocator)
		{
			string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
			using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
			{
				Load(component, XElement.Load(stream), component as FrameworkElement);
			}
		}

		// Onto target, or a new object of the element's type. What only a renderer would use has no
		// property here and is passed over.
		private static object Load(object target, XElement element, FrameworkElement root)
		{
			string space = element.Name.NamespaceName;
			space = space.StartsWith("clr-namespace:") ? space.Substring(14).Split(';')[0] : "System.Windows.Controls";
			target = target ?? Activator.CreateInstance(typeof(Application).Assembly.GetType(space + "." + element.Name.LocalName, true));
			foreach (XAttribute attribute in element.Attributes())
			{
				// x:Name also registers the element on the root.
				bool bound = attribute.Value.StartsWith("{Binding ");
				target.GetType().GetProperty(attribute.Name.LocalName)?.SetValue(target, bound ? new Binding { Path = attribute.Value.Substring(9).TrimEnd('}') } : attribute.Value);
				if (attribute.Name.LocalName == "Name")
				{
					root.names[attribute.Value] = target;
				}
			}
			foreach (XElement child in element.Elements())
			{
				string[] parts = child.Name.LocalName.Split('.');
				if (parts.Length == 2)
				{
					// Such as RadGridView.Columns.
					IList collection = target.GetType().GetProperty(parts[1])?.GetValue(target) as IList;
					if (collection != null)
					{
						foreach (XElement item in child.Elements())
						{
							collection.Add(Load(null, item, root));
						}
					}
				}
				else
				{
					// So that events travel up from the child.
					FrameworkElement created = (FrameworkElement)Load(null, child, root);
					created.Parent = (FrameworkElement)target;
					if (target is Grid)
					{
						((Grid)target).Children.Add(created);
					}
					else
					{
						((UserControl)target).Content = created;
					}
				}
			}
			return target;
		}
	}

	public class Deployment
	{
		public static Deployment Current { get; } = new Deployment();

		public Dispatcher Dispatcher { get; } = new Dispatcher();
	}

	public static class MessageBox
	{
		public static void Show(string messageBoxText)
		{
			Console.WriteLine(messageBoxText);
		}
	}
}

namespace System.Windows.Threading
{
	public class Dispatcher
	{
		// One thread here, so at once.
		public void BeginInvoke(Action action)
		{
			action();
		}
	}
}

namespace System.Windows.Controls
{
	public class UserControl : FrameworkElement
	{
		public FrameworkElement Content { get; set; }
	}

	public class Grid : FrameworkElement
	{
		public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
	}
}

namespace System.Windows.Data
{
	public class Binding
	{
		public string Path { get; set; }
	}
}

namespace System.Windows.Browser
{
	public static class HtmlPage
	{
		public static HtmlWindow Window { get; } = new HtmlWindow();
	}

	public class HtmlWindow
	{
		public void Eval(string code)
		{
			Console.WriteLine(code);
		}
	}
}

// The page imports these and calls nothing in them.
namespace System.Windows.Ink
{
	internal class Placeholder
	{
	}
}

namespace System.Windows.Documents
{
	internal class Placeholder
	{
	}
}

namespace System.Windows.Media.Animation
{
	internal class Placeholder
	{
	}
}
