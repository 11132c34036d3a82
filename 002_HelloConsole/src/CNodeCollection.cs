/*
 * Doubly linked list of nodes placed behind an unnamed start node; Add appends at the tail, and
 * enumeration yields the added nodes in order through CNodeEnumerator.
 */
using System.Collections;
using System.Collections.Generic;

namespace HelloConsole
{
    // 定义节点集合类（双向链表）
    public class CNodeCollection: IEnumerable<CNode>//实现此接口即可使用foreach语句
    {
        // 定义起始节点
        private CNode startNode = new CNode("");
        /// <summary>
        /// A node must be new to the list, because adding one twice makes it its own successor and
        /// enumeration then never ends.
        /// </summary>
        public void Add(CNode node)// 向链表尾部添加节点
        {
            CNode iterator = startNode;
            while (iterator.NextItem != null) // 寻找链表最后一个节点
            {
                iterator = iterator.NextItem;
            }
            iterator.NextItem = node;        // 为链表尾节点增加后继节点
            node.PreviousItem = iterator;    // 为新加入的节点增加前继节点
        }
 
        public IEnumerator<CNode> GetEnumerator()// 为链表集合创建枚举器实例
        {
            return new CNodeEnumerator(startNode);
        }
               
        IEnumerator IEnumerable.GetEnumerator()// 链表集合在非泛型领域的实现（支持更老的.net版本）
        {
            return GetEnumerator();
        }
     } 
}
