using System.Text.RegularExpressions;

namespace torneTec.SupportManager.InformationProvider
{
    /// <summary>
    /// A text with placeholders such as {DisplayName} that are replaced by values.
    /// </summary>
    internal class Template
    {
        private string text;

        public Template(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Puts the value's text in place of the placeholder {name}.
        /// </summary>
        public void Expand(string name, object value)
        {
            this.text = this.text.Replace("{" + name + "}", value == null ? string.Empty : value.ToString());
        }

        /// <summary>
        /// Expands the placeholder of each public property of the value by the property's name.
        /// </summary>
        public void ExpandProperties(object value)
        {
            foreach (var property in value.GetType().GetProperties())
            {
                if (property.GetIndexParameters().Length == 0)
                {
                    this.Expand(property.Name, property.GetValue(value, null));
                }
            }
        }

        /// <summary>
        /// Puts the given number of spaces before every line.
        /// </summary>
        public void Indent(int count)
        {
            this.text = Regex.Replace(this.text, "^(?=.)", new string(' ', count), RegexOptions.Multiline);
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
