// Stand-in for Prism 2's modularity (Microsoft.Practices.Composite.Modularity): modules, and the
// catalog of the modules listed in the program's .config file and added in code.
namespace Microsoft.Practices.Composite.Modularity
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;

    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
        /// <summary>The types of the modules, in the order they are initialized.</summary>
        IEnumerable<Type> ModuleTypes { get; }
    }

    /// <summary>The modules of the "modules" section of the .config file, then those added in code.</summary>
    public class ConfigurationModuleCatalog : IModuleCatalog
    {
        private readonly List<Type> moduleTypes = new List<Type>();

        public ConfigurationModuleCatalog()
        {
            var section = ConfigurationManager.GetSection("modules") as ModulesConfigurationSection;
            if (section != null)
            {
                foreach (ModuleConfigurationElement module in section.Modules)
                {
                    this.moduleTypes.Add(Type.GetType(module.ModuleType, true));
                }
            }
        }

        public IEnumerable<Type> ModuleTypes
        {
            get { return this.moduleTypes; }
        }

        public void AddModule(Type moduleType)
        {
            this.moduleTypes.Add(moduleType);
        }
    }

    public class ModulesConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public ModuleConfigurationElementCollection Modules
        {
            get { return (ModuleConfigurationElementCollection)this[string.Empty]; }
        }
    }

    [ConfigurationCollection(typeof(ModuleConfigurationElement), AddItemName = "module", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class ModuleConfigurationElementCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "module"; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ModuleConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ModuleConfigurationElement)element).ModuleType;
        }
    }

    public class ModuleConfigurationElement : ConfigurationElement
    {
        /// <summary>The assembly-qualified name of the module's type.</summary>
        [ConfigurationProperty("moduleType", IsRequired = true)]
        public string ModuleType
        {
            get { return (string)this["moduleType"]; }
        }
    }
}
