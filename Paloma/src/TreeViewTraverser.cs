using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Paloma
{
    /// <summary>
    /// Methods to recursively traverse a TreeView, no matter how deep 
    /// it goes
    /// </summary>
    internal class TreeViewTraverser
    {
        /// <summary>
        /// The single class instance reference
        /// </summary>
        static TreeViewTraverser instance;
        
        /// <summary>
        /// A counter used by traversal in functions that need to count items.
        /// </summary>
        int counter;

        /// <summary>
        /// The traversal function's delegate
        /// </summary>
        /// <param name="node">The node being traversed</param>
        delegate void ProcessNodeFunctor(TreeNode node);

        /// <summary>
        /// A list of nodes that will be gathered in gather nodes type search
        /// opertions.
        /// </summary>
        List<TreeNode> foundNodes;

        /// <summary>
        /// Private constructor for singleton class.
        /// </summary>
        private TreeViewTraverser() { }

        /// <summary>
        /// The singleton class reference.
        /// </summary>
        internal static TreeViewTraverser Reference
        {
            // Created lazily on first access with no locking, so this assumes callers stay on the
            // UI thread; a concurrent first access could build two instances.
            get
            {
                if (instance == null)
                {
                    instance = new TreeViewTraverser();
                }

                return instance;
            }
        }

        /// <summary>
        /// Counts the number of passwords
        /// </summary>
        /// <returns>The number of passwords (thus not groups)</returns>
        internal int GetPasswordsCount(TreeView tv)
        {
            // The counter is shared instance state, so it must be reset before every count or the
            // result would include the previous call's total.
            counter = 0;
            ProcessNodeFunctor processor = new ProcessNodeFunctor(CountNodes);
            // Only the first root node is walked; an empty TreeView throws here, and entries under
            // any other root node are not counted.
            TraverseTreeView(tv.Nodes[0], processor);
            return counter;
        }

        /// <summary>
        /// Finds all leaves that closely match examples.
        /// </summary>
        /// <returns></returns>
        internal List<TreeNode> FindLeavesByExample(TreeView tv, 
                                                    FindWhat whatFind,
                                                    string example,
                                                    bool ignoreCase)
        {
            List<TreeNode> retval = new List<TreeNode>();
            // The leaf list is rebuilt on each search so results from an earlier search never leak
            // into this one.
            foundNodes = new List<TreeNode>();
            TraverseTreeView(tv.Nodes[0], new ProcessNodeFunctor(GatherLeaves));

            if (foundNodes.Count > 0)
            {
                ItemPassword tag;

                foreach (TreeNode node in foundNodes)
                {
                    // An empty group is also a leaf; it has no ItemPassword tag and is skipped.
                    tag = node.Tag as ItemPassword;
                    if (tag == null)
                    {
                        continue;
                    }

                    switch (whatFind)
	                {
                        case FindWhat.Username:
                            // Exact whole-string match, not a substring; a null user name compares
                            // as less than any non-null example, so it matches only a null
                            // example.
                            if (string.Compare(tag.PasswordDetails.Username, example, ignoreCase) == 0)
                            {
                                retval.Add(node);
                            }
                        break;

                        case FindWhat.Password:
                            if (string.Compare(tag.PasswordDetails.Password, example, ignoreCase) == 0)
                            {
                                retval.Add(node);
                            }
                        break;

                        // The checks run in order and stop at the first match, so each node is
                        // added at most once.
                        case FindWhat.Anything:
                            if (string.Compare(tag.PasswordDetails.Username, example, ignoreCase) == 0)
                            {
                                retval.Add(node);
                            }
                            else if (string.Compare(tag.PasswordDetails.Password, example,
                                                    ignoreCase) == 0)
                            {
                                retval.Add(node);
                            }
                            else if (tag.PasswordDetails.Url != null &&
                                     Contains(tag.PasswordDetails.Url.Host + tag.PasswordDetails.Url.AbsolutePath, example, ignoreCase))
                            {
                                // The host and the path of the address are searched.
                                retval.Add(node);
                            }
                            else if (tag.PasswordDetails.Note != null &&
                                     Contains(tag.PasswordDetails.Note, example, ignoreCase))
                            {
                                retval.Add(node);
                            }
                        break;
	                }
                } 
            }

            return retval;
        }

        /// <summary>
        /// Tells whether text holds example.
        /// </summary>
        private static bool Contains(string text, string example, bool ignoreCase)
        {
            if (ignoreCase)
            {
                // Both sides are upper-cased with the current culture so that
                // Contains behaves as a case-insensitive substring test.
                text = text.ToUpper();
                example = example.ToUpper();
            }
            return text.Contains(example);
        }

        /// <summary>
        /// Functions that traverses a TreeView and invokes a function
        /// when it identifies a leaf.
        /// </summary>
        /// <param name="parentnode">The node to start with</param>
        /// <param name="processNodeFunction">The function to invoke at a 
        /// leaf.
        /// </param>
        private void TraverseTreeView(TreeNode parentnode, 
            ProcessNodeFunctor processNodeFunction)
        {
            // Recursion depth equals tree depth, so a very deep group hierarchy uses one stack
            // frame per level.
            foreach (TreeNode node in parentnode.Nodes)
            {
                // A node counts as a leaf only when it has no children, so a group with no entries
                // is passed to the processor as a leaf.
                if (node.Nodes.Count > 0)
                {
                    TraverseTreeView(node, processNodeFunction);
                }
                else
                {
                    processNodeFunction(node);
                }
            }
        }

        /// <summary>
        /// Gathers the leaf nodes in the list
        /// </summary>
        /// <param name="node"></param>
        void GatherLeaves(TreeNode node)
        {
            foundNodes.Add(node);
        }

        /// <summary>
        /// Counts the number of password nodes the tree view has
        /// </summary>
        void CountNodes(TreeNode node)
        {
            // Image indices 1 and 2 are the closed and opened folder icons, so leaves showing a
            // folder image (empty groups) are not counted as passwords.
            if (node.ImageIndex != IconPack.ICON_FOLDER_OPENED && node.ImageIndex != IconPack.ICON_FOLDER_CLOSED)
            {
                counter++;
            }
        }
    }
}
