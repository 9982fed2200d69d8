// Stand-in for Prism 2: the XAML namespace that the views name its attached properties under.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.codeplex.com/CompositeWPF", "Microsoft.Practices.Composite.Regions")]
