// Stand-in for the framework's internationalization (Qiagen.ApplicationFramework.Internationalization):
// message keys that name a resource string, and messages that format that string with arguments.
namespace Qiagen.ApplicationFramework.Internationalization
{
    using System;
    using System.Globalization;
    using System.Resources;

    public class MessageKey
    {
        public MessageKey(ResourceManager resourceManager, string name, int id)
        {
            this.ResourceManager = resourceManager;
            this.Key = name;
            this.Id = id;
        }

        public ResourceManager ResourceManager { get; private set; }

        /// <summary>The name of the resource string.</summary>
        public string Key { get; private set; }

        public int Id { get; private set; }

        /// <summary>The resource text of the key, or the key's name when the resource lacks it.</summary>
        public string Text
        {
            get { return this.ResourceManager.GetString(this.Key, CultureInfo.CurrentUICulture) ?? this.Key; }
        }

        public override string ToString()
        {
            return this.Text;
        }
    }

    [Serializable]
    public abstract class QiagenMessageBase
    {
        public abstract string Text { get; }

        /// <summary>The key the message was made from.</summary>
        public abstract MessageKey MessageId { get; }

        /// <summary>A message stands wherever its text is asked for.</summary>
        public static implicit operator string(QiagenMessageBase message)
        {
            return message == null ? null : message.Text;
        }

        public override string ToString()
        {
            return this.Text;
        }

        /// <summary>The text as the user interface shows it.</summary>
        public string ToStringUI()
        {
            return this.Text;
        }
    }

    [Serializable]
    public class QiagenMessage : QiagenMessageBase
    {
        [NonSerialized]
        private readonly MessageKey key;
        private readonly object[] arguments;
        private readonly string text;

        public QiagenMessage(MessageKey key, params object[] arguments)
        {
            this.key = key;
            this.arguments = arguments ?? new object[0];
            this.text = StringFormatter.Format(CultureInfo.CurrentCulture, key.Text, this.arguments);
        }

        public override MessageKey MessageId
        {
            get { return this.key; }
        }

        public override string Text
        {
            get { return this.text; }
        }
    }

    public static class StringFormatter
    {
        /// <summary>Formats like string.Format; a text without arguments is returned as it is.</summary>
        public static string Format(IFormatProvider provider, string format, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return format;
            }

            return string.Format(provider, format, args);
        }
    }

    /// <summary>Names the resource string that an enum member is shown with.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumDisplayNameAttribute : Attribute
    {
        public EnumDisplayNameAttribute(string resourceKey, Type resourceType)
        {
            this.ResourceKey = resourceKey;
            this.ResourceType = resourceType;
        }

        public string ResourceKey { get; private set; }

        public Type ResourceType { get; private set; }
    }

    /// <summary>Translates the members of an enum into the resource text that their EnumDisplayName attribute names.</summary>
    public class EnumTranslator<TEnum>
        where TEnum : struct
    {
        public EnumTranslation<TEnum> Translate(TEnum value)
        {
            var field = typeof(TEnum).GetField(value.ToString());
            var attribute = (EnumDisplayNameAttribute)Attribute.GetCustomAttribute(field, typeof(EnumDisplayNameAttribute));
            var resourceManager = (ResourceManager)attribute.ResourceType.GetProperty("ResourceManager").GetValue(null, null);
            return new EnumTranslation<TEnum>(value, new QiagenMessage(new MessageKey(resourceManager, attribute.ResourceKey, 0)));
        }
    }

    public class EnumTranslation<TEnum>
    {
        public EnumTranslation(TEnum value, QiagenMessageBase translation)
        {
            this.Value = value;
            this.Translation = translation;
        }

        public TEnum Value { get; private set; }

        public QiagenMessageBase Translation { get; private set; }
    }
}
