// Stand-in for the Silverlight browser plug-in. It does the plug-in's part and no more: loads the app from the address
// given, starts it, shows its tree, and turns each input line "drag SOURCE | TARGET | inside|before|after" into a drag
// on the tree (items by their text; TARGET "tree" is the tree's empty area). End of input ends the app.
using System.Windows;
using Telerik.Windows.Controls;
using TreeViewDNDWithRia;

var app = new App();
app.Host.Source = new Uri(args[0]);
app.RaiseStartup();
var dispatcher = Deployment.Current.Dispatcher;
var tree = (RadTreeView)((FrameworkElement)app.RootVisual).FindName("treeView");
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    var parts = line.StartsWith("drag ") ? line[5..].Split('|', StringSplitOptions.TrimEntries) : [];
    var items = Walk(tree.Items, 0).Select(walked => walked.Item).ToList();
    var source = items.FirstOrDefault(item => parts.Length == 3 && item.Text == parts[0]);
    var target = items.FirstOrDefault(item => item.Text == parts.ElementAtOrDefault(1));
    if (source == null || (target == null && parts[1] != "tree") || !Enum.TryParse(parts[2], true, out DropPosition position))
    {
        Console.WriteLine("expected: drag SOURCE | TARGET | inside|before|after, with items the tree shows");
        continue;
    }
    // A gesture runs on the UI thread, so what it throws reaches the app's UnhandledException.
    dispatcher.BeginInvoke(() => Console.WriteLine(tree.Drag(source, target, position)));
    Show();
}
app.RaiseExit();

// Reading the tree starts the view models' loads, as Silverlight's layout does: read, run until idle, and again until a
// read starts nothing.
void Show()
{
    string shown;
    do
    {
        shown = string.Concat(Walk(tree.Items, 0).Select(walked => new string(' ', 2 * walked.Depth) + walked.Item.Text + Environment.NewLine));
    }
    while (dispatcher.Run());
    Console.Write(shown);
}

static IEnumerable<(RadTreeViewItem Item, int Depth)> Walk(IEnumerable<RadTreeViewItem> items, int depth)
{
    return items.SelectMany(item => Walk(item.Items, depth + 1).Prepend((item, depth)));
}
