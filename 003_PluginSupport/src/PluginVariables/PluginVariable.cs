namespace PluginSupport.PluginVariables
{
    /// <summary>
    /// A named value that an action text refers to by the token &lt;Key&gt;.
    /// </summary>
    public class PluginVariable
    {
        public PluginVariable(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; private set; }

        public string Value { get; set; }

        /// <summary>
        /// The token that stands for this variable in a message.
        /// </summary>
        public override string ToString()
        {
            return "<" + Key + ">";
        }
    }
}
