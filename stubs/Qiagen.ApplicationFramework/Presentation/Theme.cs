// Stand-in for the framework's theme utilities (Qiagen.Theme.Utility): the items of the message area
// of a page, and their conversion from validation results.
namespace Qiagen.Theme.Utility
{
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Qiagen.ApplicationFramework.Internationalization;

    /// <summary>A message of the message area; two items with the same text and kind are equal.</summary>
    public class MessageItem
    {
        public MessageItem(string messageOnly)
        {
            this.MessageOnly = messageOnly;
        }

        public string MessageOnly { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as MessageItem;
            return other != null && other.GetType() == this.GetType() && other.MessageOnly == this.MessageOnly;
        }

        public override int GetHashCode()
        {
            return this.MessageOnly == null ? 0 : this.MessageOnly.GetHashCode();
        }

        public override string ToString()
        {
            return this.MessageOnly;
        }
    }

    /// <summary>A message that informs and does not stop the page's work.</summary>
    public class InfoMessageItem : MessageItem
    {
        public InfoMessageItem(QiagenMessageBase message)
            : base(message.Text)
        {
        }
    }

    public static class ValidationResultConverter
    {
        public static MessageItem ConvertToMessageItem(ValidationResult result)
        {
            return new MessageItem(result.Message);
        }

        public static IEnumerable<MessageItem> ConvertToMessageItems(this ValidationResults results)
        {
            return results.Select(ConvertToMessageItem).ToList();
        }
    }
}
