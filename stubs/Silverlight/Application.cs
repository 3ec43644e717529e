// Stand-in for Silverlight's System.Windows application model: the app object that the browser plug-in starts,
// its deployment and dispatcher, and the event arguments it raises.
namespace System.Windows
{
    using System.Reflection;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Threading;
    using System.Xml.Linq;

    public class Application
    {
        public Application()
        {
            Current = this;
            // The app lives on the UI thread, whose work the dispatcher runs.
            SynchronizationContext.SetSynchronizationContext(Deployment.Current.Dispatcher);
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Builds what the XAML embedded at "/Assembly;component/Path.xaml" declares into the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[0] + "." + parts[1].Replace('/', '.'));
            new XamlLoader(component as FrameworkElement).Fill(component, XElement.Load(stream), null);
        }

        /// <summary>
        /// Called by the host once the app is created, as the plug-in does.
        /// </summary>
        public void RaiseStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        /// <summary>
        /// Called by the host when the page goes away.
        /// </summary>
        public void RaiseExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            this.UnhandledException?.Invoke(this, e);
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            this.ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; }

        public bool Handled { get; set; }
    }

    public sealed class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public enum Visibility
    {
        Visible,
        Collapsed,
    }
}

namespace System.Windows.Interop
{
    public sealed class SilverlightHost
    {
        /// <summary>
        /// The address the app was loaded from; relative service addresses resolve against it.
        /// </summary>
        public Uri Source { get; set; }
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// Queues work for the UI thread. It is also that thread's SynchronizationContext and counts the operations started
    /// on it, so the host can run it until nothing is queued or still awaited.
    /// </summary>
    public sealed class Dispatcher : SynchronizationContext
    {
        private readonly Queue<Action> queue = new Queue<Action>();
        private int pending;

        public void BeginInvoke(Action action)
        {
            lock (this.queue)
            {
                this.queue.Enqueue(action);
                Monitor.Pulse(this.queue);
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            this.BeginInvoke(() => d(state));
        }

        public override void OperationStarted()
        {
            lock (this.queue)
            {
                this.pending++;
            }
        }

        public override void OperationCompleted()
        {
            lock (this.queue)
            {
                this.pending--;
                Monitor.Pulse(this.queue);
            }
        }

        /// <summary>
        /// Runs the queued actions on this thread until none is queued or pending; returns whether any ran. An exception
        /// out of an action goes to Application.UnhandledException and is rethrown only when not handled there.
        /// </summary>
        public bool Run()
        {
            SetSynchronizationContext(this);
            var ran = false;
            while (true)
            {
                Action action;
                lock (this.queue)
                {
                    while (this.queue.Count == 0 && this.pending > 0)
                    {
                        Monitor.Wait(this.queue);
                    }
                    if (this.queue.Count == 0)
                    {
                        return ran;
                    }
                    action = this.queue.Dequeue();
                }
                ran = true;
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    var args = new ApplicationUnhandledExceptionEventArgs(exception);
                    Application.Current.RaiseUnhandledException(args);
                    if (!args.Handled)
                    {
                        throw;
                    }
                }
            }
        }
    }
}

namespace System.Windows.Browser
{
    /// <summary>
    /// The hosting web page. There is no page here, so script the app evaluates is written to standard error.
    /// </summary>
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public sealed class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
