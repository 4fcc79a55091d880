/*
 * Splits a rectangular world area into a quadtree of fixed depth. The constructor builds every
 * node down to MaxLevel at once. Figures are stored only in leaves. A figure goes to the leaf
 * picked by the center of its VisibleBox, or by an explicit position. Lookups by position descend
 * the same way, so they return the leaf a figure at that point would be placed in. Every
 * comparison uses <=, so a point on a node's center line goes to the left or lower child. Points
 * outside the area are not rejected; they still descend to the nearest edge leaf.
 */
using ZenbeNex.Model.Figure;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace ZenbeNex
{
    public class QuadTree
    {
        #region コンストラクタ
        /// <summary>
        /// Each child is half the parent's size, with its center a quarter of the parent's size
        /// away. For example, center (0,0), size (100,100), level 0 and MaxLevel 2 give children at
        /// (±25,±25) of size 50, then 16 leaves of size 25: 21 nodes in all. If level is already at
        /// or above MaxLevel, the node is a single leaf.
        /// </summary>
        public QuadTree(Vector2D centerPos, Vector2D size, int level, int maxLevel)
        {
            CenterPosition = centerPos;
            Size = size;
            Level = level;
            MaxLevel = maxLevel;

            if (Level < MaxLevel)
            {
                double xoff = Size.X / 4.0;
                double yoff = Size.Y / 4.0;

                double newx = Size.X / 2.0;
                double newy = Size.Y / 2.0;

                // 左上に子ノードを生成
                Vector2D upLeftNodeCenter = CenterPosition + new Vector2D(-xoff, yoff);
                UpperLeftNode = new QuadTree(upLeftNodeCenter,
                                        new Vector2D(newx, newy),
                                        Level + 1, MaxLevel);

                // 左下に子ノードを生成
                Vector2D lowLeftNodeCenter = CenterPosition + new Vector2D(-xoff, -yoff);
                LowerLeftNode = new QuadTree(lowLeftNodeCenter,
                                        new Vector2D(newx, newy),
                                        Level + 1, MaxLevel);

                // 右上に子ノードを生成
                Vector2D upRightNodeCenter = CenterPosition + new Vector2D(xoff, yoff);
                UpperRightNode = new QuadTree(upRightNodeCenter,
                                        new Vector2D(newx, newy),
                                        Level + 1, MaxLevel);

                // 右下に子ノードを生成
                Vector2D lowRightNodeCenter = CenterPosition + new Vector2D(xoff, -yoff);
                LowerRightNode = new QuadTree(lowRightNodeCenter,
                                        new Vector2D(newx, newy),
                                        Level + 1, MaxLevel);

            }
            else
            {
                // A leaf has no children. Every method checks Level against MaxLevel before
                // touching children, so these nulls are never followed.
                UpperLeftNode = null;
                LowerLeftNode = null;
                UpperRightNode = null;
                LowerRightNode = null;
            }
        }
        #endregion

        /// <summary>
        /// Only the center of the VisibleBox decides the leaf, so a figure that spans several quads
        /// is stored in just one of them.
        /// </summary>
        public void PlaceObject(BaseFigure o)
        {          
            // 現在のノードが葉ノードなら
            if (Level == MaxLevel)
            {
                // 配置対象のオブジェクトを配置する
                if (ContainElements == null) ContainElements = new List<BaseFigure>();
                // The list is created on the first add, so a leaf that never received a figure
                // keeps a null list. Adding the same figure twice stores it twice.
                ContainElements.Add(o);
            }
            else
            {
                // 配置対象オブジェクトの位置を調べる
                if (o.VisibleBox.CenterX <= CenterPosition.X)
                {
                    if (o.VisibleBox.CenterY <= CenterPosition.Y)
                    {
                        // 左下に再帰配置する
                        LowerLeftNode.PlaceObject(o);
                    }
                    else
                    {
                        // 左上に再帰配置する
                        UpperLeftNode.PlaceObject(o);
                    }
                }
                else
                {
                    if (o.VisibleBox.CenterY <= CenterPosition.Y)
                    {
                        // 右下に再帰配置する
                        LowerRightNode.PlaceObject(o);
                    }
                    else
                    {
                        // 右上に再帰配置する
                        UpperRightNode.PlaceObject(o);
                    }
                }
            }
        }

        /// <summary>
        /// Same descent as the other overload, but driven by pos instead of the box center, so a
        /// figure can be filed under any chosen point.
        /// </summary>
        public void PlaceObject(BaseFigure o , Vector2D pos )
        {
            // 現在のノードが葉ノードなら
            if (Level == MaxLevel)
            {
                // 配置対象のオブジェクトを配置する
                if (ContainElements == null) ContainElements = new List<BaseFigure>();
                ContainElements.Add(o);
            }
            else
            {
                // 配置対象オブジェクトの位置を調べる
                if (pos.X <= CenterPosition.X)
                {
                    if (pos.Y <= CenterPosition.Y)
                    {
                        // 左下に再帰配置する
                        LowerLeftNode.PlaceObject(o, pos);
                    }
                    else
                    {
                        // 左上に再帰配置する
                        UpperLeftNode.PlaceObject(o, pos);
                    }
                }
                else
                {
                    if (pos.Y <= CenterPosition.Y)
                    {
                        // 右下に再帰配置する
                        LowerRightNode.PlaceObject(o, pos);
                    }
                    else
                    {
                        // 右上に再帰配置する
                        UpperRightNode.PlaceObject(o, pos);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the lists of all nodes but keeps the lists and the tree shape. Leaves that never
        /// held a figure keep a null list.
        /// </summary>
        public void ClearObjects()
        {
            if (ContainElements != null) ContainElements.Clear();
            if (Level < MaxLevel)
            {
                UpperLeftNode.ClearObjects();
                LowerLeftNode.ClearObjects();
                UpperRightNode.ClearObjects();
                LowerRightNode.ClearObjects();                
            }
        }

        /// <summary>
        /// 全QuadTreeの要素を取得する
        /// </summary>
        public List<QuadTree> QuadNodes
        {
            // A new list is built on each read, in pre-order: each node, then its upper-left,
            // lower-left, upper-right and lower-right subtrees. The example tree gives 21 entries.
            get {
                List<QuadTree> quadNodes = new List<QuadTree>();
                IterationRecursive(quadNodes);
                return quadNodes;
            }
        }

        private void IterationRecursive( List<QuadTree> nodes)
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
        /// Descends by the box center, as PlaceObject(BaseFigure) does.
        /// </summary>
        public Vector2D GetCenterPositionInNode( BaseFigure elem )
        {
            // 現在のノードが葉ノードなら
            if (Level == MaxLevel)
            {
                // Returns the center of the leaf a figure would be placed in, without placing it.
                // In the example tree, a figure centered at (10,10) goes upper-right to (25,25),
                // then lower-left, giving (12.5,12.5).
                return CenterPosition;
            }
            else
            {
                // 対象オブジェクトの位置を調べる
                if (elem.VisibleBox.CenterX <= CenterPosition.X)
                {
                    if (elem.VisibleBox.CenterY <= CenterPosition.Y)
                    {
                        // 左下を再帰検索する
                        return LowerLeftNode.GetCenterPositionInNode(  elem );
                    }
                    else
                    {
                        // 左上を再帰検索する
                        return  UpperLeftNode.GetCenterPositionInNode( elem );
                    }
                }
                else
                {
                    if (elem.VisibleBox.CenterY <= CenterPosition.Y)
                    {
                        // 右下を再帰検索する
                        return LowerRightNode.GetCenterPositionInNode(  elem );
                    }
                    else
                    {
                        // 右上を再帰検索する
                        return UpperRightNode.GetCenterPositionInNode(  elem );
                    }
                }
            }   
        }

        public List<BaseFigure> GetObjectsInQuad( double posX , double posY )
        {
            // 現在のノードが葉ノードなら
            if (Level == MaxLevel)
            {
                // This is the leaf's own list, not a copy, and it is null if nothing was ever
                // placed there. Changing the returned list changes the leaf.
                return ContainElements;                
            }
            else
            {
                if (posX <= CenterPosition.X)
                {
                    if (posY <= CenterPosition.Y)
                    {
                        // 左下を再帰検索する
                        return LowerLeftNode.GetObjectsInQuad( posX, posY);
                    }
                    else
                    {
                        // 左上を再帰検索する
                        return UpperLeftNode.GetObjectsInQuad(  posX, posY );
                    }
                }
                else
                {
                    if (posY <= CenterPosition.Y)
                    {
                        // 右下を再帰検索する
                        return LowerRightNode.GetObjectsInQuad( posX, posY );
                    }
                    else
                    {
                        // 右上を再帰検索する
                        return  UpperRightNode.GetObjectsInQuad( posX, posY );
                    }
                }
            }   
        }

        public QuadTree GetQuad( double posX , double posY )
        {
            // 現在のノードが葉ノードなら
            if (Level == MaxLevel)
            {
                // Returns the leaf node itself, so callers can read or change its ContainElements
                // directly.
                return  this;
            }
            else
            {
                if (posX <= CenterPosition.X)
                {
                    if (posY <= CenterPosition.Y)
                    {
                        // 左下を再帰検索する
                        return LowerLeftNode.GetQuad( posX, posY);
                    }
                    else
                    {
                        // 左上を再帰検索する
                        return UpperLeftNode.GetQuad(  posX, posY);
                    }
                }
                else
                {
                    if (posY <= CenterPosition.Y)
                    {
                        // 右下を再帰検索する
                        return LowerRightNode.GetQuad(posX, posY);
                    }
                    else
                    {
                        // 右上を再帰検索する
                        return   UpperRightNode.GetQuad( posX, posY);
                    }
                }
            } 
        }

        public List<BaseFigure> GetObjectsInQuad(Vector2D pos)
        {
            return  GetObjectsInQuad(pos.X, pos.Y);  
        }


        #region プロパティ
        /// <summary>
        /// All properties have public setters, but descent reads CenterPosition, Level and
        /// MaxLevel. They must match the child nodes built by the constructor; the shown code sets
        /// them only there.
        /// </summary>
        public Vector2D CenterPosition { get; set; }

        public Vector2D Size { get; set; }

        // 左上ノード
        public QuadTree UpperLeftNode { get; set; }

        // 左下ノード
        public QuadTree LowerLeftNode { get; set; }

        // 右上ノード
        public QuadTree UpperRightNode { get; set; }

        // 右下ノード
        public QuadTree LowerRightNode { get; set; }

        // 配置オブジェクトの格納
        public List<BaseFigure> ContainElements { get; set; }

        // 四分木のレベル
        public int Level { get; set; }

        // 最大レベル数
        public int MaxLevel { get; set; }
        #endregion
    }
}
