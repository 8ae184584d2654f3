// Stand-in for the runtime library's ComCtrls unit, which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TNodeAttachMode : byte
    {
        naAdd, naAddFirst, naAddChild, naAddChildFirst, naInsert
    }

    /// <summary>A node of a tree view: text, data, image indexes and child nodes.</summary>
    public class TTreeNode : MarshalByRefObject
    {
        internal TTreeNodes FOwner;
        internal TTreeNode FParent;
        internal List<TTreeNode> FItems = new List<TTreeNode>();

        internal TTreeNode(TTreeNodes AOwner)
        {
            FOwner = AOwner;
        }

        public string Text { get; set; } = "";
        public object Data { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int SelectedIndex { get; set; } = -1;
        public bool Selected { get; set; }

        public TTreeNode Parent
        {
            get { return FParent; }
        }

        public int Count
        {
            get { return FItems.Count; }
        }

        public TTreeNode this[int Index]
        {
            get { return FItems[Index]; }
        }

        /// <summary>
        /// Does nothing in this stub. The library's node expands all of its ancestors and scrolls
        /// the tree so the node can be seen.
        /// </summary>
        public void MakeVisible()
        {
        }

        /// <summary>Removes the node and its children from the tree.</summary>
        public void Delete()
        {
            FOwner.Detach(this);
        }

        /// <summary>Moves the node relative to Destination (naAddFirst: first sibling of Destination).</summary>
        public void MoveTo(TTreeNode Destination, TNodeAttachMode Mode)
        {
            FOwner.Detach(this);
            switch (Mode)
            {
                case TNodeAttachMode.naAddChild:
                case TNodeAttachMode.naAddChildFirst:
                    FOwner.Attach(this, Destination, Mode == TNodeAttachMode.naAddChildFirst ? 0 : -1);
                    break;
                case TNodeAttachMode.naInsert:
                    FOwner.Attach(this, Destination == null ? null : Destination.FParent, FOwner.SiblingsOf(Destination).IndexOf(Destination));
                    break;
                default:
                    FOwner.Attach(this, Destination == null ? null : Destination.FParent, Mode == TNodeAttachMode.naAddFirst ? 0 : -1);
                    break;
            }
        }
    }

    /// <summary>The nodes of a tree view; Items[i] walks them in display order (depth first).</summary>
    public class TTreeNodes : MarshalByRefObject
    {
        internal List<TTreeNode> FRoots = new List<TTreeNode>();

        internal List<TTreeNode> SiblingsOf(TTreeNode Node)
        {
            return Node == null || Node.FParent == null ? FRoots : Node.FParent.FItems;
        }

        internal void Attach(TTreeNode Node, TTreeNode Parent, int Index)
        {
            List<TTreeNode> List = Parent == null ? FRoots : Parent.FItems;
            Node.FParent = Parent;
            if (Index < 0 || Index > List.Count)
                List.Add(Node);
            else
                List.Insert(Index, Node);
        }

        internal void Detach(TTreeNode Node)
        {
            SiblingsOf(Node).Remove(Node);
            Node.FParent = null;
        }

        private void Walk(List<TTreeNode> Nodes, List<TTreeNode> Result)
        {
            foreach (TTreeNode Node in Nodes)
            {
                Result.Add(Node);
                Walk(Node.FItems, Result);
            }
        }

        internal List<TTreeNode> All()
        {
            List<TTreeNode> Result = new List<TTreeNode>();
            Walk(FRoots, Result);
            return Result;
        }

        public int Count
        {
            get { return All().Count; }
        }

        public TTreeNode this[int Index]
        {
            get { return All()[Index]; }
        }

        /// <summary>Adds a node as the last sibling of Sibling (a root node when Sibling is null).</summary>
        public TTreeNode AddObject(TTreeNode Sibling, string S, object Ptr)
        {
            TTreeNode Node = new TTreeNode(this);
            Node.Text = S;
            Node.Data = Ptr;
            Attach(Node, Sibling == null ? null : Sibling.FParent, -1);
            return Node;
        }

        /// <summary>Adds a node as the last child of Parent (a root node when Parent is null).</summary>
        public TTreeNode AddChildObject(TTreeNode Parent, string S, object Ptr)
        {
            TTreeNode Node = new TTreeNode(this);
            Node.Text = S;
            Node.Data = Ptr;
            Attach(Node, Parent, -1);
            return Node;
        }

        public void Clear()
        {
            FRoots.Clear();
        }

        /// <summary>
        /// No update count is kept here, so BeginUpdate and EndUpdate hold nothing back. The
        /// library's list suspends repainting until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public class TCustomTreeView : TWinControl
    {
        private TTreeNodes FItems = new TTreeNodes();

        public TCustomTreeView()
        {
        }

        public TCustomTreeView(Component AOwner) : base(AOwner)
        {
        }

        public TTreeNodes Items
        {
            get { return FItems; }
        }

        public uint SelectionCount
        {
            get
            {
                uint Result = 0;
                foreach (TTreeNode Node in FItems.All())
                    if (Node.Selected)
                        Result++;
                return Result;
            }
        }

        /// <summary>
        /// KeepPrimary is ignored here, so every node is deselected, the primary one too. The
        /// library leaves the primary selected node selected when KeepPrimary is true.
        /// </summary>
        public void ClearSelection(bool KeepPrimary = false)
        {
            foreach (TTreeNode Node in FItems.All())
                Node.Selected = false;
        }

        /// <summary>Sorts every level by text.</summary>
        public bool AlphaSort(bool ARecurse = true)
        {
            Sort(FItems.FRoots, ARecurse);
            return true;
        }

        private static void Sort(List<TTreeNode> Nodes, bool Recurse)
        {
            Nodes.Sort((A, B) => string.Compare(A.Text, B.Text, StringComparison.CurrentCultureIgnoreCase));
            if (Recurse)
                foreach (TTreeNode Node in Nodes)
                    Sort(Node.FItems, true);
        }

        /// <summary>
        /// Does nothing here, and the nodes keep no expanded state. The library's tree view expands
        /// every node, and FullCollapse below, also empty here, collapses every node there.
        /// </summary>
        public void FullExpand()
        {
        }

        public void FullCollapse()
        {
        }
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public class TTreeView : TCustomTreeView
    {
        public TTreeView()
        {
        }

        public TTreeView(Component AOwner) : base(AOwner)
        {
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class ComCtrls /* UNIT */
    {
        static ComCtrls()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
