#region 命名空间引入
using System;
using Lemonade.Mathmatics;
#endregion

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 椭圆曲线的2维表达.
    ///
    /// 曲线为<c>(X-C)^T M (X-C) = 1</c>,这里<c>C</c>是椭圆中心点坐标,
    /// <c>M</c>是一个对角阵,主对角线上的元素分别是半轴长度倒数的平方.
    /// 当轴向量<c>U[i]</c> 被单位化时,矩阵<c>M</c>可以被表达为
    /// <c>M = sum_{i=0}^1 U[i]*transpose(U[i])/(a[i]*a[i]).</c>这些信息
    /// 可以被估计为一个可被分解的特征值<c>M</c>,这样相应的
    /// 特征向量分量是轴向量<c>U[i]</c>,在相应的特征值的逆平方和用来
    /// 计算椭圆的半轴长度.
    ///
    /// 当椭圆被转化成2次曲线形式是,该曲线的缩放可以不变.以为着
    /// 你可以调整系数,以至于在<c>(X-C)^T M (X-C) = 1</c> 的两边取值都为1.
    /// </summary>
    public class Ellipse2D : IEllipse, ICenter
    {
        /// <summary>
        /// 创建 <see cref="Ellipse2D"/>类的新实例.
        ///
        /// 曲线被定义为
        /// <c>(X-C)^T M (X-C) = 1</c>
        /// <c>M = sum_{i=0}^1 U[i]*transpose(U[i])/(a[i]*a[i]).</c>
        /// </summary>
        /// <param name="center">中心点坐标.</param>
        /// <param name="axis">相应的轴向量数组.</param>
        /// <param name="extent">相应的轴线高度数组.</param>
        public Ellipse2D(Vector2D center, Vector2D[] axis, double[] extent)
            : this(center, axis[0], axis[1], extent[0], extent[1])
        {
        }
        /// <summary>
        /// 创建 <see cref="Ellipse2D"/>类的新实例.
        ///
        /// 曲线被定义为
        /// <c>(X-C)^T M (X-C) = 1</c>
        /// <c>M = sum_{i=0}^1 U[i]*transpose(U[i])/(a[i]*a[i]).</c>
        /// </summary>
        /// <param name="center">中心点坐标.</param>
        /// <param name="axis0">长轴轴向量.</param>
        /// <param name="axis1">短轴轴向量.</param>
        /// <param name="extent0">长轴高度.</param>
        /// <param name="extent1">短轴高度.</param>
        public Ellipse2D(Vector2D center, Vector2D axis0, Vector2D axis1, double extent0,
            double extent1)
        {
            this.m_center = center;

            this.m_axis[0] = axis0;
            this.m_axis[1] = axis1;
            this.m_extent[0] = extent0;
            this.m_extent[1] = extent1;
        }
        /// <summary>
        /// 中心点坐标.
        /// </summary>
        private Vector2D m_center = new Vector2D();
        /// <summary>
        /// 坐标轴.
        /// </summary>
        private readonly Vector2D[] m_axis = new Vector2D[2];
        /// <summary>
        /// 坐标轴范围.
        /// </summary>
        private readonly double[] m_extent = new double[2];
        /// <summary>
        /// 计算椭圆的M矩阵.
        /// </summary>
        /// <param name="M"> 计算出的M.</param>
        /// <exception cref="ArgumentNullException">(M为空)</exception>
        public void GetM(ref Matrix2 M)
        {
            // Because M is replaced, the null check only requires the caller to pass a non-null
            // placeholder.
            if(M == null)
                throw new ArgumentNullException("M");
            // Each axis is divided by its extent. The sum of the outer products is then M = Σ
            // U·Uᵀ/a², assuming unit axes.
            Vector2D u = this.m_axis[0] / this.m_extent[0];
            Vector2D v = this.m_axis[1] / this.m_extent[1];
            M = new Matrix2(u, u) + new Matrix2(v, v);
        }

        /// <summary>
        /// 取得M矩阵的逆矩阵.
        /// </summary>
        /// <param name="MInverse">不可为空的矩阵参数</param>
        /// <returns>求出的逆矩阵</returns>
        public Matrix2 GetMInverse(Matrix2 MInverse)
        {
            if(MInverse == null)
                throw new ArgumentNullException("MInverse");
            // Multiplying by the extent instead of dividing gives Σ U·Uᵀ·a², the inverse of M for
            // orthonormal axes. The argument is only checked for null.
            Vector2D NegU = this.m_axis[0] * this.m_extent[0];
            Vector2D NegV = this.m_axis[1] * this.m_extent[1];
            return new Matrix2(NegU, NegU) + new Matrix2(NegV, NegV);
        }

        /// <summary>
        /// 将椭圆的二次曲线一般式中系数存储在数组中
        /// </summary>
        /// <param name="coeff">
        /// 6个系数的数组，顺序是 constant, x, y, x^2, xy 和 y^2 (按此顺序).
        /// </param>
        public void ToCoefficients(double[] coeff)
        {
            Matrix2 A = new Matrix2();
            Vector2D B = new Vector2D();
            double C = 0;
            this.ToCoefficients(ref A, ref B, ref C);
            this.Convert(A, B, ref C, coeff);
            // The larger of the x² and y² coefficients is scaled to exactly 1. This normalises the
            // overall scale, which a conic equation does not fix.
            int imax = 3;
            double max = Math.Abs(coeff[imax]);
            double absDatum = Math.Abs(coeff[5]);
            if(absDatum > max)
            {
                max = absDatum;
                imax = 5;
            }

            // If both squared coefficients are 0, invMax is infinite. That cannot happen for
            // nonzero extents.
            double invMax = 1 / max;
            for(int i = 0; i < 6; i++)
            {
                if(i != imax)
                    coeff[i] *= invMax;
                else
                    coeff[i] = 1;
            }
        }
        /// <summary>
        /// 计算本地二次曲线矩阵和参数方程.
        /// </summary>
        /// <param name="A">求出的本地二次曲线矩阵.</param>
        /// <param name="B">向量——求出的参数方程.</param>
        /// <param name="C">常量.</param>
        public void ToCoefficients(ref Matrix2 A, ref Vector2D B, ref double C)
        {
            Vector2D u = this.m_axis[0] / this.m_extent[0];
            Vector2D v = this.m_axis[1] / this.m_extent[1];
            A = new Matrix2(u, u) + new Matrix2(v, v);
            // Expanding (X-C)ᵀA(X-C) - 1 gives B = -2AC and C' = CᵀAC - 1.
            B = -2.0f * (A * this.m_center);
            C = A.QForm(this.m_center, this.m_center) - 1.0f;
        }

        /// <summary>
        /// 由数组中存储的系数求出椭圆.
        /// </summary>
        /// <param name="coeff">系数数组.</param>
        /// <returns><c>true</c> 表示成功，否则为<c>false</c></returns>
        public bool FromCoefficients(double[] coeff)
        {
            Matrix2 A = new Matrix2();
            Vector2D B = new Vector2D();
            double C = 0;
            this.Convert(coeff, A, B, ref C);
            return this.FromCoefficients(A, B, C);
        }
        /// <summary>
        /// 由二次曲线的系数求出椭圆的几何中心和几何轴向量.
        /// </summary>
        /// <param name="A">
        /// 二次曲线的二次项矩阵A.
        /// </param>
        /// <param name="B">二次曲线的一次项向量B.</param>
        /// <param name="C">二次曲线的常数项.</param>
        /// <returns>
        /// 表述干过的状态
        /// </returns>
        public bool FromCoefficients(Matrix2 A, Vector2D B, double C)
        {
            Matrix2 MA = A.Inverse();
            // Inverse returns Zero for a singular A. A parabola or a pair of lines has no centre.
            if(MA == Matrix2.Zero)
            {
                // The matrix A is (nearly) singular, so the curve cannot be an
                // ellipse.
                return false;
            }

            // The centre is where the gradient 2AX + B vanishes, so X = -½A⁻¹B.
            this.m_center = -0.5f * (MA * B);

            // This is the value on the right-hand side after moving to the centre. Dividing by it
            // brings the form back to (X-C)ᵀM(X-C) = 1.
            double constant =
                -0.5f * (this.m_center.DotProduct(B)) - C;
            if(Math.Abs(constant) < 1e-08)
            {
                return false;
            }

            double invConstant = 1 / constant;
            Matrix2 A0 = invConstant * A;
            EigenDecomposition es = new EigenDecomposition(A0);
            es.Solve(true);
            //特征计算中的误差可能导致计算非完全的负半正定矩阵，
            //但是不是椭圆曲线，这点应该通过检，不然在后面的
            //操作中求平方根是无效的
            for(int i = 0; i < 2; i++)
            {
                // Both eigenvalues must be positive for an ellipse. The check must come before
                // Sqrt. On failure the centre, and any extent already written, stay changed.
                if(es.GetEigenvalue(i) <= 0)
                {
                    return false;
                }
                // The eigenvalue is 1/a², so the half-axis is a = 1/√λ. For example, λ = 0.25
                // gives 2.
                this.m_extent[i] = 1 / Math.Sqrt(es.GetEigenvalue(i));
                this.m_axis[i] = es.GetEigenvector2(i);
            }

            return true;
        }
        /// <summary>
        /// 计算点关于椭圆的二次式值.
        /// </summary>
        /// <param name="point">点坐标</param>
        /// <returns>小于等于0表示点在椭圆内</returns>
        public double Evaluate(Vector2D point)
        {
            Vector2D diff = point - this.m_center;
            // The offset is projected onto each axis and scaled by its extent. The result is 0 on
            // the curve, negative inside and positive outside, assuming unit axes.
            double t0 = this.m_axis[0].DotProduct(diff) / this.m_extent[0];
            double t1 = this.m_axis[1].DotProduct(diff) / this.m_extent[1];
            double Dist = t0 * t0 + t1 * t1 - 1;
            return Dist;
        }

        /// <summary>
        /// 点在椭圆内吗.
        /// </summary>
        /// <param name="point">点坐标</param>
        /// <returns>点在椭圆内？</returns>
        public bool Contains(Vector2D point)
        {
            // Points exactly on the boundary count as inside.
            return (Evaluate(point) <= 0);
        }
        /// <summary>
        /// 获取设置椭圆的中心.
        /// </summary>
        public Vector2D Center
        {
            get
            {
                return this.m_center;
            }

            set
            {
                this.m_center = value;
            }
        }
        /// <summary>
        /// 获取指定的轴向量<paramref name="i"/>.
        /// </summary>
        /// <param name="i">指定的索引</param>
        /// <returns>指定的轴向量.</returns>
        public Vector2D GetAxis(int i)
        {
            // The index must be 0 or 1. No check is done, so the array throws otherwise.
            return this.m_axis[i];
        }
        /// <summary>
        /// 设置指定的轴向量.
        /// </summary>
        /// <param name="i">指定的轴向量索引.</param>
        /// <param name="val">指定的轴向量.</param>
        public void SetAxis(int i, Vector2D val)
        {
            this.m_axis[i] = val;
        }
        /// <summary>
        /// 获取轴向量数组.
        /// </summary>
        public Vector2D[] Axises
        {
            get
            {
                // The internal array is returned, so writes through it change the ellipse.
                return this.m_axis;
            }
        }
        /// <summary>
        /// 获取指定索引的轴长度
        /// </summary>
        /// <param name="i">指定索引</param>
        /// <returns>轴长度.</returns>
        public double GetExtent(int i)
        {
            return this.m_extent[i];
        }
        /// <summary>
        /// 设置指定索引的轴长度.
        /// </summary>
        /// <param name="i">指定索引</param>
        /// <param name="val">指定轴长度.</param>
        public void SetExtent(int i, double val)
        {
            this.m_extent[i] = val;
        }
        /// <summary>
        /// 获取轴长度数组.
        /// </summary>
        public double[] Extents
        {
            get
            {
                return this.m_extent;
            }
        }
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="coeff">转换前参数</param>
        /// <param name="A">二维曲线</param>
        /// <param name="B">转换后的参数</param>
        /// <param name="C">转换后的常量</param>
        private void Convert(double[] coeff, Matrix2 A, Vector2D B, ref double C)
        {
            C = coeff[0];
            B.X = coeff[1];
            B.Y = coeff[2];
            A[0, 0] = coeff[3];
            // The xy coefficient is split equally over the symmetric off-diagonal entries.
            // ToCoefficients doubles it back.
            A[0, 1] = 0.5f * coeff[4];
            A[1, 0] = A[0, 1];
            A[1, 1] = coeff[5];
        }

        /// <summary>
        /// 转换参数.
        /// </summary>
        /// <param name="A">转换前的2维曲线</param>
        /// <param name="B">转换前的向量</param>
        /// <param name="C">转换前的常量.</param>
        /// <param name="coeff">转换后的系数.</param>
        private void Convert(Matrix2 A, Vector2D B, ref double C, double[] coeff)
        {
            coeff[0] = C;
            coeff[1] = B.X;
            coeff[2] = B.Y;
            coeff[3] = A[0, 0];
            coeff[4] = 2.0f * A[0, 1];
            coeff[5] = A[1, 1];
        }

        /// <summary>
        /// 设置或直接返回中心点X坐标.
        /// </summary>
        public double CenterX
        {
            get
            {
                return this.m_center.X;
            }
            set
            {
                this.m_center.X = value;
            }
        }
        /// <summary>
        /// 设置或直接返回中心点Y坐标.
        /// </summary>
        public double CenterY
        {
            get
            {
                return this.m_center.Y;
            }
            set
            {
                this.m_center.Y = value;
            }
        }
        /// <summary>
        /// 设置或直接返回长轴长度.
        /// </summary>
        public double Major
        {
            get
            {
                return m_extent[0];
            }
            set
            {
                this.m_extent[0] = value;
            }
        }
        /// <summary>
        /// 设置或获取短轴长度.
        /// </summary>
        public double Minor
        {
            get
            {
                return m_extent[1];
            }
            set
            {
                this.m_extent[1] = value;
            }
        }
        /// <summary>
        /// This value is stored separately and is not derived from or applied to the axes.
        /// </summary>
        private double rotationAngle;
        /// <summary>
        /// 设置或获取椭圆旋转角度.
        /// </summary>
        public double RotationAngle
        {
            get => this.rotationAngle;
            set => this.rotationAngle = value;
        }
    }
}
