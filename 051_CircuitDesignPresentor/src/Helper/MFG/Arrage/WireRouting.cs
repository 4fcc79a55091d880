/*
 * Finds a wire route on a rectangular grid with A* search. Each move goes one cell up, down, left
 * or right at unit cost, guided by Manhattan distance. Cells in Obstacles are never entered, and a
 * move is refused when both of its ends lie in ObstaclesLine, so a route may cross such a line but
 * not run along it. Step runs the search from StartPoint to Goal and scores it, and Run also
 * returns a copy reduced to its turning points. Render prints the grid and needs StartPoint, Goal
 * and Path set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Helper.MFG.Arrage
{
    public class Node
    {
        public int X { get; }
        public int Y { get; }

        public Node(int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Equality by coordinates lets newly built neighbour nodes match keys already held in the
        /// search's sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            Node other = (Node)obj;
            return X == other.X && Y == other.Y;
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so (3,5) hashes to 1191 ^ 5 = 1186; equal
            // nodes always get equal hashes.
            return X * 397 ^ Y;
        }
    }

    public class WireRouting
    {
        public Node GridSize { get; set; }
        public Node StartPoint { get; set; }
        public Node Goal { get; set; }
        public List<Node> Obstacles { get; private set; }
        public List<Node> ObstaclesLine { get; private set; }
        public Node CurrentPosition { get; private set; }
        private List<Node> Path;
        private int steps;

        public WireRouting(Node gridSize)
        {
            GridSize = gridSize;
            Obstacles = new List<Node>();
            ObstaclesLine = new List<Node>();
        }

        /// <summary>
        /// The lists are stored as given, not copied, so later changes the caller makes to them
        /// affect the search.
        /// </summary>
        public WireRouting(Node gridSize, Node startPoint, Node goal, List<Node> obstacles, List<Node> line)
        {
            GridSize = gridSize;
            StartPoint = startPoint;
            Goal = goal;
            Obstacles = obstacles;
            ObstaclesLine = line;
        }

        public void Reset()
        {
            CurrentPosition = StartPoint;
            steps = 0;
            if (Path != null)
                Path.Clear();
            else
                Path = new List<Node>();
        }

        /// <summary>
        /// The action argument is not read. Each call restarts from StartPoint and searches again,
        /// and the reward is 1.0 when a path reaching Goal is found, otherwise -0.1 with an empty
        /// path.
        /// </summary>
        public (float, bool) Step(int action)
        {
            CurrentPosition = StartPoint;

            Path = AStar(CurrentPosition, Goal);

            bool done = Path.Count > 0 && Path.Last().Equals(Goal);
            float reward = done ? 1.0f : -0.1f;

            return (reward, done);
        }

        public (float, bool, List<Node>, List<Node>) Run()
        {
            var result = Step(0);

            var singlePath = new List<Node>(Path);

            // 방향이 변경되지 않는 중간 지점 삭제
            for (int i = 1; i < singlePath.Count - 1; i++)
            {
                // A point is dropped when its neighbours share a row or a column. For
                // (0,0),(1,0),(2,0),(2,1), the point (1,0) is dropped and (2,0) stays as the
                // corner, leaving (0,0),(2,0),(2,1).
                var prev = singlePath[i - 1];
                var current = singlePath[i];
                var next = singlePath[i + 1];

                var removeFlag = false;

                // case 1
                if (prev.X == next.X && prev.Y != next.Y)
                    removeFlag = true;

                // case 2
                if (prev.X != next.X && prev.Y == next.Y)
                    removeFlag = true;

                if (removeFlag)
                {
                    singlePath.RemoveAt(i);
                    i--; // 현재 인덱스 조정
                }
            }

            // The raw path is returned alongside the reduced copy; Path itself is left unchanged.
            return (result.Item1, result.Item2, Path, singlePath);
        }

        private List<Node> AStar(Node start, Node goal)
        {
            var openSet = new List<Node> { start };
            var closedSet = new HashSet<Node>();
            var cameFrom = new Dictionary<Node, Node>();
            var gScore = new Dictionary<Node, int> { { start, 0 } };
            var fScore = new Dictionary<Node, int> { { start, Heuristic(start, goal) } };

            while (openSet.Count > 0)
            {
                // The lowest f-score is chosen by sorting the whole open list on each pass;
                // OrderBy is stable, so ties go to the node added earliest.
                var current = openSet.OrderBy(n => fScore.ContainsKey(n) ? fScore[n] : int.MaxValue).First();

                // This test uses the Goal property rather than the goal argument; Step passes
                // Goal, so the two agree there.
                if (current.Equals(Goal))
                {
                    return ReconstructPath(cameFrom, current);
                }

                openSet.Remove(current);
                closedSet.Add(current);

                foreach (var neighbor in GetNeighbors(current))
                {
                    if (closedSet.Contains(neighbor) || Obstacles.Contains(neighbor))
                        continue;

                    if (ObstaclesLine.Contains(current) && ObstaclesLine.Contains(neighbor))
                        continue;

                    int tentativeGScore = gScore.ContainsKey(current) ? gScore[current] + 1 : int.MaxValue;

                    // A new neighbour is always recorded; a known one is updated only when the new
                    // cost is strictly lower.
                    if (!openSet.Contains(neighbor))
                        openSet.Add(neighbor);
                    else if (tentativeGScore >= (gScore.ContainsKey(neighbor) ? gScore[neighbor] : int.MaxValue))
                        continue;

                    cameFrom[neighbor] = current;
                    gScore[neighbor] = tentativeGScore;
                    fScore[neighbor] = gScore[neighbor] + Heuristic(neighbor, Goal);
                }
            }

            // An unreachable goal gives an empty list, which Step reads as not done.
            return new List<Node>();
        }

        private List<Node> GetNeighbors(Node node)
        {
            var neighbors = new List<Node>
            {
                new Node(node.X + 1, node.Y),
                new Node(node.X - 1, node.Y),
                new Node(node.X, node.Y + 1),
                new Node(node.X, node.Y - 1),
            };

            // Cells outside 0 to GridSize-1 on either axis are dropped, so on a 5x5 grid the cell
            // (0,0) can reach only (1,0) and (0,1).
            return neighbors.Where(n => n.X >= 0 && n.X < GridSize.X && n.Y >= 0 && n.Y < GridSize.Y).ToList();
        }

        private int Heuristic(Node a, Node b)
        {
            return System.Math.Abs(a.X - b.X) + System.Math.Abs(a.Y - b.Y);
        }

        private List<Node> ReconstructPath(Dictionary<Node, Node> cameFrom, Node current)
        {
            // Walks predecessors back from the goal to the start, which has no entry, then
            // reverses the list so it runs from start to goal.
            var path = new List<Node> { current };
            while (cameFrom.ContainsKey(current))
            {
                current = cameFrom[current];
                path.Add(current);
            }
            path.Reverse();
            return path;
        }

        public void Render()
        {
            // The grid is indexed [x, y] but printed with y in the outer loop, so x runs across
            // each printed line.
            var grid = new char[GridSize.X, GridSize.Y];

            for (int x = 0; x < GridSize.X; x++)
            {
                for (int y = 0; y < GridSize.Y; y++)
                {
                    grid[x, y] = '.';
                }
            }

            foreach (var obstacle in Obstacles)
            {
                grid[obstacle.X, obstacle.Y] = 'X';
            }

            foreach (var node in Path)
            {
                grid[node.X, node.Y] = '*';
            }

            // Marks are written in order, so '1' overwrites 'S' because Step sets CurrentPosition
            // to StartPoint, and '2' overwrites both.
            grid[StartPoint.X, StartPoint.Y] = 'S';
            grid[CurrentPosition.X, CurrentPosition.Y] = '1';
            grid[Goal.X, Goal.Y] = '2';

            for (int y = 0; y < GridSize.Y; y++)
            {
                for (int x = 0; x < GridSize.X; x++)
                {
                    Console.Write(grid[x, y] + " ");
                }
                Console.WriteLine();
            }
        }
    }
}
