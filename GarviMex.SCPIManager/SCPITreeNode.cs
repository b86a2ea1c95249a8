/*
 * Generic tree node that, with SCPISection data, forms the command tree the parser walks; children
 * keep insertion order and each child links back to its parent.
 */
using System.Collections.Generic;

namespace GarviMex.SCPIManager
{
    internal class SCPITreeNode<T>
    {
        /// <summary>
        /// Once true, through the constructor or RefreshWidthNumber, nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool _withNumber;

        internal SCPITreeNode<T> Parent { get; set; } = null;
        List<SCPITreeNode<T>> childnodes;

        internal SCPITreeNode()
        {
            childnodes = new List<SCPITreeNode<T>>();
        }
        internal SCPITreeNode(T data, bool withNumber = false)
        {
            _withNumber = withNumber;
            Data = data;
            childnodes = new List<SCPITreeNode<T>>();
        }

        internal T Data { get; set; }

        internal bool WithNumber { get => _withNumber; }


        internal List<SCPITreeNode<T>> Nodes { get { return childnodes; } }

        internal void RefreshWidthNumber()
        {
            _withNumber = true;
        }
        /// <summary>
        /// Skips a node already in this list; otherwise sets its Parent here without removing it
        /// from any previous parent's list.
        /// </summary>
        internal void AddNode(SCPITreeNode<T> node)
        {
            if (childnodes.Contains(node) == false)
            {
                node.Parent = this;
                childnodes.Add(node);
            }
        }

        internal void AddNode(List<SCPITreeNode<T>> nodes)
        {
            foreach (var node in nodes)
            {
                if (childnodes.Contains(node) == false)
                {
                    node.Parent = this;
                    childnodes.Add(node);
                }
            }
        }

        internal void Remove(SCPITreeNode<T> node)
        {
            if (childnodes.Contains(node)) childnodes.Remove(node);
        }

        /// <summary>
        /// Clears the list but leaves each former child's Parent pointing at this node; Remove
        /// likewise keeps the Parent link.
        /// </summary>
        internal void RemoveAll()
        {
            childnodes.Clear();
        }


    }
}
