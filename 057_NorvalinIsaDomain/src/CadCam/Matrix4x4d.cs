/*
 * Holds a 4x4 matrix of doubles in a flat 16-element array in row-major order, so element
 * m<row><col> sits at index row*4+col; _m23, for example, reads index 11. XmlSerializer writes
 * only the Matrix array, because the _mRC accessors are XmlIgnore views onto that same array.
 */
using System.Xml.Serialization;


namespace Norvalin.Isa.Domain.CadCam {
	public class Matrix4x4d {
		private double[] _matrix = new double[16];

		/// <summary>
		/// All 16 entries stay zero, so this is not the identity matrix.
		/// </summary>
		public Matrix4x4d()
		{
		}

		//---------------------------------------------------
		// Konstruktor mit den einzelnen Matrixwerten
		//---------------------------------------------------
		public Matrix4x4d(double m00, double m01, double m02, double m03,
										  double m10, double m11, double m12, double m13,
										  double m20, double m21, double m22, double m23,
										  double m30, double m31, double m32, double m33)
		{
			// Each row fills four slots in a row: row 0 uses 0-3, row 1 uses 4-7, row 2 uses 8-11
			// and row 3 uses 12-15.
			_matrix[0] =  m00;
			_matrix[1] =  m01;
			_matrix[2] =  m02;
			_matrix[3] =  m03;
			
			_matrix[4] =  m10;
			_matrix[5] =  m11;
			_matrix[6] =  m12;
			_matrix[7] =  m13;

			_matrix[8] =  m20;
			_matrix[9] =  m21;
			_matrix[10] = m22;
			_matrix[11] = m23;

			_matrix[12] = m30;
			_matrix[13] = m31;
			_matrix[14] = m32;
			_matrix[15] = m33;
		}

		#region properties
		/// <summary>
		/// The matrix array
		/// </summary>
		public double[] Matrix {
			// Returns the backing array itself, so changes made through it change this matrix.
			get { return _matrix; }
			// The new array replaces the old one without any check. The element accessors need at
			// least 16 entries, and a null array makes them fail.
			set { _matrix = value; }
		}

		[XmlIgnore]
		public virtual double _m00 {
			get { return _matrix[0]; }
			set { _matrix[0] = value; }
		}

		[XmlIgnore]
		public virtual double _m01 {
			get { return _matrix[1]; }
			set { _matrix[1] = value; }
		}

		[XmlIgnore]
		public virtual double _m02 {
			get { return _matrix[2]; }
			set { _matrix[2] = value; }
		}

		[XmlIgnore]
		public virtual double _m03 {
			get { return _matrix[3]; }
			set { _matrix[3] = value; }
		}

		[XmlIgnore]
		public virtual double _m10 {
			get { return _matrix[4]; }
			set { _matrix[4] = value; }
		}

		[XmlIgnore]
		public virtual double _m11 {
			get { return _matrix[5]; }
			set { _matrix[5] = value; }
		}

		[XmlIgnore]
		public virtual double _m12 {
			get { return _matrix[6]; }
			set { _matrix[6] = value; }
		}

		[XmlIgnore]
		public virtual double _m13 {
			get { return _matrix[7]; }
			set { _matrix[7] = value; }
		}

		[XmlIgnore]
		public virtual double _m20 {
			get { return _matrix[8]; }
			set { _matrix[8] = value; }
		}

		[XmlIgnore]
		public virtual double _m21 {
			get { return _matrix[9]; }
			set { _matrix[9] = value; }
		}

		[XmlIgnore]
		public virtual double _m22 {
			get { return _matrix[10]; }
			set { _matrix[10] = value; }
		}

		[XmlIgnore]
		public virtual double _m23 {
			get { return _matrix[11]; }
			set { _matrix[11] = value; }
		}

		[XmlIgnore]
		public virtual double _m30 {
			get { return _matrix[12]; }
			set { _matrix[12] = value; }
		}

		[XmlIgnore]
		public virtual double _m31 {
			get { return _matrix[13]; }
			set { _matrix[13] = value; }
		}

		[XmlIgnore]
		public virtual double _m32 {
			get { return _matrix[14]; }
			set { _matrix[14] = value; }
		}

		[XmlIgnore]
		public virtual double _m33 {
			get { return _matrix[15]; }
			set { _matrix[15] = value; }
		}
		#endregion

	}
}
