/*
 * Generic key-value pair; the parameterless constructor leaves both at their type defaults.
 */
namespace HelloConsole
{
    public class CDictionaryItem<K, V>
    {
        public CDictionaryItem(K key, V val)
        {
            Key = key;
            Value = val;
        }
        public CDictionaryItem()
        {

        }
        public K Key { get; set; }
        public V Value { get; set; }
    }
}
