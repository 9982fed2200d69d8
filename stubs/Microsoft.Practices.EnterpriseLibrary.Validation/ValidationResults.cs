// Stand-in for the Enterprise Library validation block (Microsoft.Practices.EnterpriseLibrary.Validation):
// a validation result with its message, target, key and tag, and the list that collects them.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public enum TagFilter
    {
        Include,
        Ignore
    }

    public class ValidationResult
    {
        public ValidationResult(string message, object target, string key, string tag, object validator)
        {
            this.Message = message;
            this.Target = target;
            this.Key = key;
            this.Tag = tag;
            this.Validator = validator;
        }

        public string Message { get; private set; }

        public object Target { get; private set; }

        public string Key { get; private set; }

        public string Tag { get; private set; }

        public object Validator { get; private set; }
    }

    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        public int Count
        {
            get { return this.results.Count; }
        }

        public void AddResult(ValidationResult result)
        {
            this.results.Add(result);
        }

        public void AddAllResults(IEnumerable<ValidationResult> sourceResults)
        {
            this.results.AddRange(sourceResults);
        }

        /// <summary>The results whose tag is one of the tags (Include) or none of them (Ignore).</summary>
        public ValidationResults FindAll(TagFilter filter, params string[] tags)
        {
            var found = new ValidationResults();
            found.AddAllResults(this.results.Where(r => tags.Contains(r.Tag) == (filter == TagFilter.Include)));
            return found;
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return this.results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
