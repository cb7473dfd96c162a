using ZenraTra.General;

namespace ZenraTra.Config
{
    /// <summary>
    /// Dictionary of strings, that can be serialized under settings
    /// </summary>
    /// <typeparam name="TValue">Type of the values to store in the dictionary.</typeparam>

    public class StringKeySerializableDictionary<TValue> : SerializableDictionary<string, TValue>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="cmp">StringInsensitiveComparer</param>
        public StringKeySerializableDictionary(StringInsensitiveComparer cmp)
            : base(cmp)
        {
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public StringKeySerializableDictionary()
        {
        }
    }
    /// <summary>
    /// Case insensitive string key/value container
    /// </summary>
    /// <typeparam name="TValue">Type of the values to store in the dictionary.</typeparam>
    public class CaseInsensitiveStringKeySerializableDictionary<TValue> : StringKeySerializableDictionary<TValue>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public CaseInsensitiveStringKeySerializableDictionary() : base(new StringInsensitiveComparer())
        {
        }
    }
}
