/*
 * Node of a doubly linked list, holding a name and links to both neighbours.
 */
namespace HelloConsole
{
    // 定义节点类
    public class CNode
    {
        public CNode(string sName)
        {
            Name = sName;
        }
        public string Name { get; set; }
        public CNode PreviousItem { get; set; }
        public CNode NextItem { get; set; }
    }
}
