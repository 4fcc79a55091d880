namespace Lemonade
{
    /****************************/
    // node tree에 대한 입력 종류
    /****************************/
    public enum NodeTreeInsertOperation
    {
        Previous = 0, // 이전 노드로 넣기
        Next, // 다음 노드로 넣기
        Child, // 자식 노드로 넣기
        /// <summary>
        /// Inserts the whole subtree as the next node, not just a single node.
        /// </summary>
        Tree // 트리째로 다음 노드로 넣기
    }
}
