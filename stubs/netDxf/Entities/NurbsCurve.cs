// Stand-in for netDxf 0.x (not the real library): the SPLINE entity as NurbsCurve and its control point, written from the calls this project makes.
using System;
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>A control point of a NURBS curve with its weight.</summary>
    public class NurbsVertex
    {
        public NurbsVertex(float x, float y)
        {
            Location = new Vector2f(x, y);
            Weight = 1;
        }

        public Vector2f Location { get; private set; }

        internal float Weight { get; set; }
    }

    /// <summary>
    /// A 2D NURBS curve. Curves made in code get a clamped uniform knot vector; curves read
    /// from a file keep the file's knots.
    /// </summary>
    public class NurbsCurve : IEntityObject
    {
        private List<double> m_knots;

        public NurbsCurve(List<NurbsVertex> controlPoints, int degree)
        {
            if (degree < 1)
                throw new ArgumentOutOfRangeException(nameof(degree), "The degree must be at least 1.");
            ControlPoints = controlPoints ?? new List<NurbsVertex>();
            Degree = degree;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.NurbsCurve; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public List<NurbsVertex> ControlPoints { get; private set; }

        internal int Degree { get; private set; }

        public float Thickness { get; set; }

        /// <summary>Degree actually usable with the number of control points.</summary>
        internal int EffectiveDegree
        {
            get { return Math.Max(1, Math.Min(Degree, ControlPoints.Count - 1)); }
        }

        /// <summary>The knot vector: the one read from the file, or a clamped uniform one.</summary>
        internal List<double> GetKnots()
        {
            int degree = EffectiveDegree;
            int count = ControlPoints.Count + degree + 1;
            if (m_knots != null && m_knots.Count == count)
                return m_knots;

            List<double> knots = new List<double>(count);
            int inner = ControlPoints.Count - degree;
            for (int i = 0; i < count; i++)
            {
                if (i <= degree)
                    knots.Add(0);
                else if (i >= ControlPoints.Count)
                    knots.Add(1);
                else
                    knots.Add((double)(i - degree) / inner);
            }
            return knots;
        }

        internal void SetKnots(List<double> knots)
        {
            m_knots = knots;
        }

        /// <summary>Points along the curve (de Boor evaluation), for versions that have no SPLINE entity.</summary>
        internal List<Vector2f> Evaluate(int segments)
        {
            List<Vector2f> result = new List<Vector2f>();
            int n = ControlPoints.Count;
            if (n < 2)
            {
                foreach (NurbsVertex v in ControlPoints)
                    result.Add(v.Location);
                return result;
            }

            int p = EffectiveDegree;
            List<double> knots = GetKnots();
            double start = knots[p];
            double end = knots[n];
            for (int s = 0; s <= segments; s++)
            {
                double u = start + (end - start) * s / segments;
                int k = p;
                while (k < n - 1 && u >= knots[k + 1])
                    k++;

                double[] x = new double[p + 1];
                double[] y = new double[p + 1];
                double[] w = new double[p + 1];
                for (int j = 0; j <= p; j++)
                {
                    NurbsVertex v = ControlPoints[k - p + j];
                    w[j] = v.Weight;
                    x[j] = v.Location.X * v.Weight;
                    y[j] = v.Location.Y * v.Weight;
                }
                for (int r = 1; r <= p; r++)
                {
                    for (int j = p; j >= r; j--)
                    {
                        int i = k - p + j;
                        double denominator = knots[i + p - r + 1] - knots[i];
                        double alpha = denominator == 0 ? 0 : (u - knots[i]) / denominator;
                        x[j] = (1 - alpha) * x[j - 1] + alpha * x[j];
                        y[j] = (1 - alpha) * y[j - 1] + alpha * y[j];
                        w[j] = (1 - alpha) * w[j - 1] + alpha * w[j];
                    }
                }
                result.Add(new Vector2f((float)(x[p] / w[p]), (float)(y[p] / w[p])));
            }
            return result;
        }
    }
}
