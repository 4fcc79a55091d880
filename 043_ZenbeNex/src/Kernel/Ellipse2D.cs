/*
 * Describes a 2D ellipse by its center, two axis directions and an extent along each axis. It
 * converts between this form and the general conic c0 + c1x + c2y + c3x² + c4xy + c5y² = 0, in
 * both directions. Going to coefficients expands the quadratic form around the center. Coming back
 * from coefficients recovers the center from the matrix inverse, then the axes and extents from an
 * eigen-decomposition. Evaluate and Contains test points against the same axes and extents.
 */
using System;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    public class Ellipse2D : IEllipse, ICenter
    {
        #region Fields & Variables

        /// <summary>
        /// The axis and extent arrays have fixed length 2. Index 0 of each is paired with index 1
        /// of the other array's same slot throughout the class.
        /// </summary>
        private Vector2D m_center = new Vector2D();
        private readonly Vector2D[] m_axis = new Vector2D[2];
        private readonly double[] m_extent = new double[2];

        #endregion

        #region Constructors..
        public Ellipse2D(Vector2D center, Vector2D[] axis, double[] extent)
            : this(center, axis[0], axis[1], extent[0], extent[1])
        {
            
        }
        public Ellipse2D(Vector2D center, Vector2D axis0, Vector2D axis1, double extent0, double extent1)
        {
            m_center = center;
            m_axis[0] = axis0;
            m_axis[1] = axis1;
            m_extent[0] = extent0;
            m_extent[1] = extent1;
        }

        #endregion

        #region Methods..
        /// <summary>
        /// Adds the matrices built from each axis divided by its extent. The M passed in must not
        /// be null, even though it is replaced.
        /// </summary>
        public void GetM(ref Matrix2 M)
        {
            if (M == null)
                throw new ArgumentNullException("M");
            var e0OvrE0 = m_axis[0]  / m_extent[0];
            var e1OvrE1 = m_axis[1] / m_extent[1];
            M = new Matrix2(e0OvrE0, e0OvrE0) + new Matrix2(e1OvrE1, e1OvrE1);
        }

        /// <summary>
        /// Multiplies each axis by its extent instead of dividing by it. The argument is only
        /// checked for null; the result comes back as the return value.
        /// </summary>
        public Matrix2 GetMInverse(Matrix2 MInverse)
        {
            if (MInverse == null)
                throw new ArgumentNullException("MInverse");
            var e0 = m_axis[0]*m_extent[0];
            var e1 = m_axis[1]*m_extent[1];
            return new Matrix2(e0, e0) + new Matrix2(e1, e1);
        }

        /// <summary>
        /// coeff needs at least six slots. After the conversion, everything is divided by the
        /// larger magnitude of c3 and c5, and that entry is set to exactly 1. On a tie, index 3 is
        /// kept. For example, [-1,0,0,0.25,0,0.25] becomes [-4,0,0,1,0,1].
        /// </summary>
        public void ToCoefficients(double[] coeff)
        {
            var a = new Matrix2();
            var b = new Vector2D();
            double c = 0;
            ToCoefficients(ref a, ref b, ref c);
            Convert(a, b, ref c, coeff);
            var maxAbsCoeff = Math.Abs(coeff[3]);
            var maxIndex = 3;
            var absCoeff = Math.Abs(coeff[5]);
            if (absCoeff > maxAbsCoeff)
            {
                maxAbsCoeff = absCoeff;
                maxIndex = 5;
            }
            var invMaxAbsCoeff = 1/ maxAbsCoeff;
            for (var i = 0; i < 6; i++)
            {
                if (i != maxIndex)
                    coeff[i] *= invMaxAbsCoeff;
                else
                    coeff[i] = 1;
            }
        }

        /// <summary>
        /// Expands (X−K)ᵀA(X−K) − 1 around the center K, which gives B = −2AK and C = KᵀAK − 1.
        /// </summary>
        public void ToCoefficients(ref Matrix2 A, ref Vector2D B, ref double C)
        {
            var e0OvrE0 = m_axis[0] / m_extent[0];
            var e1OvrE1 = m_axis[1] / m_extent[1];
            A = new Matrix2(e0OvrE0, e0OvrE0) + new Matrix2(e1OvrE1, e1OvrE1);
            B = -2*(A*m_center);
            C = A.QForm(m_center, m_center) - 1;
        }

        /// <summary>
        /// Unpacks coeff in the same order that ToCoefficients writes it, then rebuilds the
        /// ellipse.
        /// </summary>
        public bool FromCoefficients(double[] coeff)
        {
            var A = new Matrix2();
            var B = new Vector2D();
            double C = 0;
            Convert(coeff, A, B, ref C);
            return FromCoefficients(A, B, C);
            
        }

        
        /// <summary>
        /// Returns false when A is singular, when the constant is near zero, or when an eigenvalue
        /// is not positive. The center is written before these checks, and axis 0 may already be
        /// written when eigenvalue 1 fails. So a false result can leave the object partly changed.
        /// </summary>
        public bool FromCoefficients(Matrix2 A, Vector2D B, double C)
        {
            var mat = A.Inverse();
            if (mat == Matrix2.Zero)
            {
                return false;
            }
            // With K = −½A⁻¹B, the equation XᵀAX + B·X + C = 0 becomes (X−K)ᵀA(X−K) = −½K·B − C,
            // which is the value of constant below.
            m_center = -0.5*(mat*B);
            var constant = -0.5*m_center.DotProduct(B) - C;
            if (Math.Abs(constant) < 1e-8)
            {
                return false;
            }
            var invConstant = 1/constant;
            var matTemp = invConstant*A;
            var eigenSolver = new EigenDecomposition(matTemp);
            eigenSolver.Solve(true);
            // Dividing A by the constant makes the quadratic form equal 1 on the curve. Each
            // extent is then 1/√λ, so λ = 0.25 gives an extent of 2.
            for (var i = 0; i < 2; i++)
            {
                if (eigenSolver.GetEigenvalue(i) <= 0)
                {
                    return false;
                }
                m_extent[i] = 1/Math.Sqrt(eigenSolver.GetEigenvalue(i));
                m_axis[i] = eigenSolver.GetEigenvector2(i);
            }
            return true;
        }

        /// <summary>
        /// The result is negative inside the ellipse, zero on its edge and positive outside. With
        /// axes (1,0) and (0,1), extents 2 and 1 and the center at the origin, the point (2,0)
        /// gives 1 + 0 − 1 = 0.
        /// </summary>
        public double Evaluate(Vector2D point)
        {
            var diff = point - m_center;
            var dp0 = m_axis[0].DotProduct(diff)/ m_extent[0];
            var dp1 = m_axis[1].DotProduct(diff)/ m_extent[1];
            var value = dp0*dp0 + dp1*dp1 - 1;
            return value;
        }

        public bool Contains(Vector2D point)
        {
            return Evaluate(point) <= 0;
        }
        #endregion

        #region Properties..
        public Vector2D Center
        {
            get { return  m_center; }
            set { m_center = value; }
        }

        public Vector2D GetAxis(int i)
        {
            return m_axis[i];
        }

        public void SetAxis(int i, Vector2D val)
        {
            m_axis[i] = val;
        }

        /// <summary>
        /// Returns the internal array itself, so writing through it changes the ellipse directly;
        /// the same holds for Extents.
        /// </summary>
        public Vector2D[] Axises
        {
            get { return m_axis; }
        }

        public double GetExtent(int i)
        {
            return m_extent[i];
        }

        public void SetExtent(int i, double val)
        {
            m_extent[i] = val;
        }

        public double[] Extents
        {
            get { return m_extent; }
        }
        #endregion

        #region Private Method..
        private void Convert(double[] coeff, Matrix2 A, Vector2D B, ref double C)
        {
            C = coeff[0];
            B.X = coeff[1];
            B.Y = coeff[2];
            A[0, 0] = coeff[3];
            A[0, 1] = 0.5*coeff[4];
            A[1, 0] = A[0, 1];
            A[1, 1] = coeff[5];
        }

        private void Convert(Matrix2 A, Vector2D B, ref double C, double[] coeff)
        {
            coeff[0] = C;
            coeff[1] = B.X;
            coeff[2] = B.Y;
            coeff[3] = A[0, 0];
            coeff[4] = 2*A[0, 1];
            coeff[5] = A[1, 1];
        }

        #endregion

        #region Temporary Use
       
        public double CenterX
        {
            get { return m_center.X; }
            set { m_center.X = value; }
        }

        public double CenterY
        {
            get { return m_center.Y; }
            set { m_center.Y = value; }
        }

        /// <summary>
        /// Major and Minor simply map to extents 0 and 1, whichever of the two is larger.
        /// </summary>
        public double Major 
        {
            get { return m_extent[0]; }
            set { m_extent[0] = value; }
        }

        public double Minor 
        {
            get { return m_extent[1]; }
            set { m_extent[1] = value; }
        }

        /// <summary>
        /// Stored on its own; nothing in this class reads it or ties it to the axes.
        /// </summary>
        public double RotationAngle { get; set; }

        #endregion
    }
}
