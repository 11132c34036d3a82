/*
 * Forward enumerator over linked nodes that starts on the given node, so foreach skips that node.
 */
using System.Collections;
using System.Collections.Generic;

namespace HelloConsole
{
    // 定义节点类的枚举器
    public  class CNodeEnumerator : IEnumerator<CNode>
    {
        private CNode curNode;
        public CNodeEnumerator(CNode node)
        {
            curNode = node;
        }
        // 泛型的IEnumerator<T>类型的属性实现
        public CNode Current { get { return curNode; } }

        // 非泛型的IEnumerator类型的属性实现（对应于Current）
        object IEnumerator.Current { get { return curNode; } }

        // IEnumerator接口的方法实现
        public bool MoveNext()
        {
            if (curNode.NextItem != null)
            {
                curNode = curNode.NextItem;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Walks back through PreviousItem to the start node, so the next MoveNext yields the first
        /// added node again.
        /// </summary>
        public void Reset()
        {
            while (curNode.PreviousItem != null)
            {
                curNode = curNode.PreviousItem;
            }
        }
        // 资源的释放方法
        public void Dispose()
        {
            // After Dispose the current node is null, so a later MoveNext or Reset throws.
            curNode = null;
        }    
    }
}
