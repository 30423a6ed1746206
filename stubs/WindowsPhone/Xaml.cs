// Stand-in for Silverlight's XAML parser behind Application.LoadComponent and the frame's navigation:
// it reads a XAML file embedded in an assembly and builds it on the stand-in's types, headless.
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        // "/Assembly;component/Path.xaml"
        internal static void Load(object component, Uri uri)
        {
            string[] parts = uri.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == parts[0]);
            Apply(component, Read(assembly, parts[1]), component);
        }

        internal static XElement Read(Assembly assembly, string path)
        {
            using (var stream = assembly.GetManifestResourceStream(path))
            {
                return XElement.Load(stream);
            }
        }

        internal static Type Find(params string[] fullNames)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => fullNames.Select(a.GetType)).First(t => t != null);
        }

        // the default xmlns: System.Windows and System.Windows.Controls; clr-namespace:…: that namespace in any loaded assembly
        private static object Create(XElement element, object component)
        {
            string space = element.Name.NamespaceName;
            string local = "." + element.Name.LocalName;
            Type type = space == Presentation
                ? Find("System.Windows" + local, "System.Windows.Controls" + local)
                : Find(space.Split(';')[0].Substring("clr-namespace:".Length) + local);
            object value = Activator.CreateInstance(type);
            Apply(value, element, component);
            return value;
        }

        // Attributes that name a property or an event of the target, then property elements and content.
        // What the stand-in has no member for (Style, Margin, {StaticResource …}, Grid.Row, d:…) is passed over.
        private static void Apply(object target, XElement element, object component)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)component).Names[attribute.Value] = target;
                }
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || attribute.Value.StartsWith("{"))
                {
                    continue;
                }
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);
                if (property != null && property.CanWrite)
                {
                    // Values go through Enum.Parse or Convert.ChangeType with the invariant
                    // culture rather than Silverlight's type converters. A property type that a
                    // string can't be converted to therefore stops the load with an exception.
                    property.SetValue(target, property.PropertyType.IsEnum
                        ? Enum.Parse(property.PropertyType, attribute.Value)
                        : Convert.ChangeType(attribute.Value, property.PropertyType == typeof(object) ? typeof(string) : property.PropertyType, CultureInfo.InvariantCulture));
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (!name.Contains('.'))
                {
                    object content = Create(child, component);
                    if (target is Controls.Panel)
                        ((Controls.Panel)target).Children.Add((UIElement)content);
                    else
                        type.GetProperty("Content").SetValue(target, content);
                    continue;
                }
                PropertyInfo property = type.GetProperty(name.Substring(name.IndexOf('.') + 1));
                if (property == null)
                {
                    continue;
                }
                var list = property.GetValue(target) as IList;
                foreach (XElement item in child.Elements())
                {
                    object value = Create(item, component);
                    if (list != null)
                        list.Add(value);
                    else
                        property.SetValue(target, value);
                }
            }
        }
    }
}
