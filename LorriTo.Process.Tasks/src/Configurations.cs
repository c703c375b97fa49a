using System;

namespace LorriTo.Process.Tasks.Configurations
{
    /// <summary>
    /// Describes a task configuration class to a task host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TaskConfigurationAttribute : Attribute
    {
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public string Version { get; set; }
    }
}

namespace LorriTo.Process.Tasks.Configurations.Properties
{
    public enum PropertyValueType
    {
        String,
        Boolean,
        Integer,
        JsonObject,
        Proxy,
        List_Int,
        List_Item,
        List_String
    }

    /// <summary>
    /// Describes a configuration property: its display name, value type and meaning.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TaskPropertyAttribute : Attribute
    {
        public TaskPropertyAttribute(string name, PropertyValueType valueType, string description)
        {
            Name = name;
            ValueType = valueType;
            Description = description;
        }

        public string Name { get; }
        public PropertyValueType ValueType { get; }
        public string Description { get; }
        public bool Required { get; set; }

        /// <summary>
        /// Name of the property this one takes effect with.
        /// </summary>
        public string DependsOnProperty { get; set; }
    }
}
