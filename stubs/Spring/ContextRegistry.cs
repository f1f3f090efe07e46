// Stand-in for Spring.NET's ContextRegistry (Spring.Core is not served). It creates the objects
// that the running program's config file describes in its <spring><objects> section:
//   <object id="..." type="Namespace.Type, Assembly" singleton="true|false">
//     <property name="..." value="..." />   a property or field of any visibility, converted
//     <property name="..." ref="otherId" />  another object of the section
//   </object>
// GetObject's arguments are the constructor arguments (none: the parameterless constructor, of
// any visibility). Singletons (the default) are created once when asked without arguments.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Spring.Context
{
    public interface IApplicationContext
    {
        object GetObject(string name);
        object GetObject(string name, object[] arguments);
    }
}

namespace Spring.Context.Support
{
    /// <summary>Config section handler of spring/objects: hands on the section's XML.</summary>
    public class DefaultSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }

    public static class ContextRegistry
    {
        static XmlApplicationContext SContext;

        public static IApplicationContext GetContext()
        {
            if (SContext == null)
            {
                var section = ConfigurationManager.GetSection("spring/objects") as XmlNode;
                if (section == null)
                    throw new ConfigurationErrorsException("The config file has no spring/objects section.");
                SContext = new XmlApplicationContext(section);
            }
            return SContext;
        }
    }

    public class XmlApplicationContext : IApplicationContext
    {
        const BindingFlags SMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        readonly Dictionary<string, XmlElement> _definitions = new Dictionary<string, XmlElement>();
        readonly Dictionary<string, object> _singletons = new Dictionary<string, object>();

        public XmlApplicationContext(XmlNode objects)
        {
            foreach (var definition in objects.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "object"))
                _definitions[definition.GetAttribute("id")] = definition;
        }

        public object GetObject(string name)
        {
            return GetObject(name, null);
        }

        public object GetObject(string name, object[] arguments)
        {
            XmlElement definition;
            if (!_definitions.TryGetValue(name, out definition))
                throw new ArgumentException($"No object named '{name}' is defined.");

            bool singleton = definition.GetAttribute("singleton") != "false" && (arguments == null || arguments.Length == 0);
            object instance;
            if (singleton && _singletons.TryGetValue(name, out instance))
                return instance;

            var type = Type.GetType(definition.GetAttribute("type"), true);
            instance = Activator.CreateInstance(type, SMembers | BindingFlags.CreateInstance, null, arguments ?? new object[0], null);
            // Singletons are made here only when first asked for; Spring.NET creates non-lazy
            // singletons, which is the default, as the context starts.
            if (singleton)
                _singletons[name] = instance;

            foreach (var property in definition.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "property"))
                SetMember(instance, property);

            return instance;
        }

        void SetMember(object instance, XmlElement property)
        {
            string name = property.GetAttribute("name");
            for (var type = instance.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetProperty(name, SMembers | BindingFlags.DeclaredOnly);
                if (info != null && info.CanWrite)
                {
                    info.SetValue(instance, GetValue(property, info.PropertyType));
                    return;
                }
                var field = type.GetField(name, SMembers | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(instance, GetValue(property, field.FieldType));
                    return;
                }
            }
            throw new ArgumentException($"{instance.GetType()} has no writable member '{name}'.");
        }

        object GetValue(XmlElement property, Type memberType)
        {
            if (property.HasAttribute("ref"))
                return GetObject(property.GetAttribute("ref"));

            string value = property.GetAttribute("value");
            var target = Nullable.GetUnderlyingType(memberType) ?? memberType;
            return target == typeof(object) ? value : TypeDescriptor.GetConverter(target).ConvertFromInvariantString(value);
        }
    }
}
