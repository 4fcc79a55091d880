/*
 * Buckets BaseFigure objects by point in a fixed-depth quadtree over a rectangle given by a center
 * and a full size. The constructor builds every node down to MaxLevel at once, and only leaves
 * store figures. Placement and all lookups descend by comparing one point with each node's center,
 * so a given point always reaches the same single leaf. ClearObjects empties the stored lists but
 * keeps the nodes, so a tree can be refilled without being rebuilt.
 */
using System.Collections.Generic;
using Lemonade.Core;
using Lemonade.Mathmatics;

namespace ZenbeNex
{
    public class QuadTree
    {
        #region Constructors

        public QuadTree(Vector2D centerPos, Vector2D size, int level, int maxLevel)
        {
            CenterPosition = centerPos;
            Size = size;
            Level = level;
            MaxLevel = maxLevel;
            // Recursion builds 4^(MaxLevel - Level) leaves under this node; level 0 with maxLevel
            // 2 gives 1 + 4 + 16 = 21 nodes.
            if (Level < MaxLevel)
            {
                // Children are half the size, with centers a quarter of the size from this center.
                // For center (0,0) and size (8,4), the offsets are (2,1), each child is (4,2), and
                // the upper-left child is centered at (-2,1), with positive Y counted as upper.
                double dXPos = Size.X / 4.0;
                double dYPos = Size.Y / 4.0;
                double dWidth = Size.X / 2.0;
                double dHeight = Size.Y / 2.0;

                Vector2D uperLeftCenterPos = CenterPosition + new Vector2D(-dXPos, dYPos);
                Vector2D lowerLeftCenterPos = CenterPosition + new Vector2D(-dXPos, -dYPos);
                Vector2D uperRightCenterPos = CenterPosition + new Vector2D(dXPos, dYPos);
                Vector2D lowerRightCenterPos = CenterPosition + new Vector2D(dXPos, -dYPos);

                UpperLeftNode = new QuadTree(uperLeftCenterPos, new Vector2D(dWidth, dHeight), Level + 1, MaxLevel);
                LowerLeftNode = new QuadTree(lowerLeftCenterPos, new Vector2D(dWidth, dHeight), Level + 1, MaxLevel);
                UpperRightNode = new QuadTree(uperRightCenterPos, new Vector2D(dWidth, dHeight), Level + 1, MaxLevel);
                LowerRightNode = new QuadTree(lowerRightCenterPos, new Vector2D(dWidth, dHeight), Level + 1, MaxLevel);
            }
            else
            {
                // Leaves have no children; the other methods compare Level with MaxLevel before
                // touching child nodes.
                UpperLeftNode = null;
                LowerLeftNode = null;
                UpperRightNode = null;
                LowerRightNode = null;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Files the figure under the leaf that holds the center of its VisibleBox.
        /// </summary>
        public void PlaceObject(BaseFigure o)
        {
            if (Level == MaxLevel)
            {
                // The list is created on first insert, so a leaf that never received a figure
                // keeps a null list.
                if (ContainElements == null)
                    ContainElements = new List<BaseFigure>();

                ContainElements.Add(o);
            }
            else
            {
                // Ties go left and lower. A center exactly at (CenterPosition.X, CenterPosition.Y)
                // goes to LowerLeftNode.
                if (o.VisibleBox.CenterX <= CenterPosition.X)
                {
                    if (o.VisibleBox.CenterY <= CenterPosition.Y)
                    {
                        LowerLeftNode.PlaceObject(o);
                    }
                    else
                    {
                        UpperLeftNode.PlaceObject(o);
                    }
                }
                else
                {
                    if (o.VisibleBox.CenterY <= CenterPosition.Y)
                    {
                        LowerRightNode.PlaceObject(o);
                    }
                    else
                    {
                        UpperRightNode.PlaceObject(o);
                    }
                }
            }
        }

        /// <summary>
        /// Same descent as the other overload, but it is driven by the given point, so a figure can
        /// be filed somewhere other than its box center. Placing a figure twice stores it twice.
        /// </summary>
        public void PlaceObject(BaseFigure o, Vector2D pos)
        {
            if (Level == MaxLevel)
            {
                if (ContainElements == null)
                    ContainElements = new List<BaseFigure>();

                ContainElements.Add(o);
            }
            else
            {
                if (pos.X <= CenterPosition.X)
                {
                    if (pos.Y <= CenterPosition.Y)
                    {
                        LowerLeftNode.PlaceObject(o, pos);
                    }
                    else
                    {
                        UpperLeftNode.PlaceObject(o, pos);
                    }
                }
                else
                {
                    if (pos.Y <= CenterPosition.Y)
                    {
                        LowerRightNode.PlaceObject(o, pos);
                    }
                    else
                    {
                        UpperRightNode.PlaceObject(o, pos);
                    }
                }
            }
        }

        /// <summary>
        /// Visits every node and clears any list it has, leaving the lists allocated and the child
        /// nodes in place.
        /// </summary>
        public void ClearObjects()
        {
            if (ContainElements != null)
                ContainElements.Clear();

            if (Level < MaxLevel)
            {
                UpperLeftNode.ClearObjects();
                LowerLeftNode.ClearObjects();
                UpperRightNode.ClearObjects();
                LowerRightNode.ClearObjects();
            }
        }

        /// <summary>
        /// Builds a new list on every read, in pre-order: each node comes before its upper-left,
        /// lower-left, upper-right and lower-right subtrees.
        /// </summary>
        public List<QuadTree> QuadNodes
        {
            get
            {
                List<QuadTree> nodes = new List<QuadTree>();
                IterationRecursive(nodes);
                return nodes;
            }
        }

        void IterationRecursive(List<QuadTree> nodes)
        {
            nodes.Add(this);
            if (Level < MaxLevel)
            {
                UpperLeftNode.IterationRecursive(nodes);
                LowerLeftNode.IterationRecursive(nodes);
                UpperRightNode.IterationRecursive(nodes);
                LowerRightNode.IterationRecursive(nodes);
            }
        }

        /// <summary>
        /// Returns the center of the leaf the figure's box center falls in, not the figure's own
        /// center. It uses the same tie rules as PlaceObject(o), so it names that method's leaf.
        /// </summary>
        public Vector2D GetCenterPositionInNode(BaseFigure elem)
        {
            if (Level == MaxLevel)
            {
                return CenterPosition;
            }
            else
            {
                if (elem.VisibleBox.CenterX <= CenterPosition.X)
                {
                    if (elem.VisibleBox.CenterY <= CenterPosition.Y)
                    {
                        return LowerLeftNode.GetCenterPositionInNode(elem);
                    }
                    else
                    {
                        return UpperLeftNode.GetCenterPositionInNode(elem);
                    }
                }
                else
                {
                    if (elem.VisibleBox.CenterY <= CenterPosition.Y)
                    {
                        return LowerRightNode.GetCenterPositionInNode(elem);
                    }
                    else
                    {
                        return UpperRightNode.GetCenterPositionInNode(elem);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the leaf's stored list itself, or null if nothing was placed there. A point
        /// outside the root rectangle still reaches an edge leaf, because only comparisons with
        /// centers are made.
        /// </summary>
        public List<BaseFigure> GetObjectsInQuad(double posX, double posY)
        {
            if (Level == MaxLevel)
            {
                return ContainElements;
            }
            else
            {
                if (posX <= CenterPosition.X)
                {
                    if (posY <= CenterPosition.Y)
                    {
                        return LowerLeftNode.GetObjectsInQuad(posX, posY);
                    }
                    else
                    {
                        return UpperLeftNode.GetObjectsInQuad(posX, posY);
                    }
                }
                else
                {
                    if (posY <= CenterPosition.Y)
                    {
                        return LowerRightNode.GetObjectsInQuad(posX, posY);
                    }
                    else
                    {
                        return UpperRightNode.GetObjectsInQuad(posX, posY);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the leaf node that the point descends to, using the same comparisons as
        /// GetObjectsInQuad.
        /// </summary>
        public QuadTree GetQuad(double posX, double posY)
        {
            if (Level == MaxLevel)
            {
                return this;
            }
            else
            {
                if (posX <= CenterPosition.X)
                {
                    if (posY <= CenterPosition.Y)
                    {
                        return LowerLeftNode.GetQuad(posX, posY);
                    }
                    else
                    {
                        return UpperLeftNode.GetQuad(posX, posY);
                    }
                }
                else
                {
                    if (posY <= CenterPosition.Y)
                    {
                        return LowerRightNode.GetQuad(posX, posY);
                    }
                    else
                    {
                        return UpperRightNode.GetQuad(posX, posY);
                    }
                }
            }
        }

        public List<BaseFigure> GetObjectsInQuad(Vector2D pos)
        {
            return GetObjectsInQuad(pos.X, pos.Y);
        }
        #endregion

        #region members
        /// <summary>
        /// Center of this node's rectangle; the child centers are derived from it at construction.
        /// </summary>
        public Vector2D CenterPosition { get; set; }

        /// <summary>
        /// Full width (X) and height (Y) of this node's rectangle, not half-extents.
        /// </summary>
        public Vector2D Size { get; set; }

        public QuadTree UpperLeftNode { get; set; }

        public QuadTree LowerLeftNode { get; set; }

        public QuadTree UpperRightNode { get; set; }

        public QuadTree LowerRightNode { get; set; }

        /// <summary>
        /// Holds figures only on leaves, since placement adds to the list only when Level equals
        /// MaxLevel.
        /// </summary>
        public List<BaseFigure> ContainElements { get; set; }

        /// <summary>
        /// Depth of this node counted from the level given to the root; a node is a leaf when this
        /// equals MaxLevel.
        /// </summary>
        public int Level { get; set; }

        public int MaxLevel { get; set; }
        #endregion
    }
}
