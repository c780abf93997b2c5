/*
 * A mutable 3D point whose setters replace positive or negative infinity with double.MaxValue or
 * double.MinValue, so stored coordinates are never infinite; NaN is kept. AppendAsChildNodes
 * writes the coordinates as prefixed X, Y and Z child elements with six decimals in the invariant
 * culture. FillFromNodes reads the same element names back and leaves a coordinate unchanged when
 * its node is missing or unparsable. Equality compares coordinate values, while the hash is built
 * from their culture-dependent text.
 */
using System.Globalization;
using System.Xml;

namespace Norvalin.Isa.Domain
{        
    /// <summary>
    /// Represents a double-point coordinate in three-dimensional space.
    /// </summary>
    public class Vector3d
    {
        #region member

        //the three main axes
        private double _X;
        private double _Y;
        private double _Z;
        
        #endregion

        #region implements constructor
        public Vector3d ()
        {
        }

        /// <summary>
        /// Assigns through the property setters, so infinite arguments are converted here too.
        /// </summary>
        public Vector3d ( double X, double Y, double Z )
        {
            this.X = X;
            this.Y = Y;
            this.Z = Z;
        }
        #endregion

        #region properties
        public virtual double X 
        {
            set
            {
                _X = ConvertInfinityValue( value ); 
            }

            get 
            { 
                return _X; 
            }     
        }       

        public virtual double Y
        {
            set
            {
                _Y = ConvertInfinityValue( value );
            }

            get
            {
                return _Y;
            }     
        }       

        public virtual double Z
        {
            set
            {
                _Z = ConvertInfinityValue( value );
            }
            
            get 
            {
                return _Z; 
            }      
        }
        #endregion

        /// <summary>
        /// NHibernate cannot persist Infinity values -> return min and max double value instead
        /// </summary>
        /// <param name="dValue"></param>
        /// <returns></returns>
        public static double ConvertInfinityValue( double dValue )
        {
            // Negative infinity becomes double.MinValue and positive infinity becomes
            // double.MaxValue; finite values and NaN come back unchanged.
            if ( double.IsNegativeInfinity( dValue ) )
            {
                return double.MinValue;
            }
            else if ( double.IsPositiveInfinity( dValue ) )
            {
                return double.MaxValue;
            }
            return dValue;
        }

        #region interface methods

        public virtual void AppendAsChildNodes ( XmlDocument doc, XmlNode root, string szPrefix )
        {
            if ( doc == null )
            {
                throw new System.ArgumentNullException ( "XmlDocument must not be null" );
            }

            if ( root == null )
            {
                throw new System.ArgumentNullException ( "Root node must not be null" );
            }

            // A null prefix becomes empty, giving plain X, Y and Z element names; the prefix
            // "Start" gives StartX, StartY and StartZ.
            if ( szPrefix == null )
            {
                szPrefix = "";
            }

            XmlNode xNodeX = doc.CreateElement ( szPrefix + "X" );
            // The fixed six decimals round the value, so 1.23456789 is written as 1.234568 and a
            // write-then-read cycle can lose precision.
            xNodeX.InnerText = X.ToString ( "0.000000", CultureInfo.InvariantCulture );
            root.AppendChild ( xNodeX );

            XmlNode xNodeY = doc.CreateElement ( szPrefix + "Y" );
            xNodeY.InnerText = Y.ToString ( "0.000000", CultureInfo.InvariantCulture );
            root.AppendChild ( xNodeY );

            XmlNode xNodeZ = doc.CreateElement ( szPrefix + "Z" );
            xNodeZ.InnerText = Z.ToString ( "0.000000", CultureInfo.InvariantCulture );
            root.AppendChild ( xNodeZ );
        }

        public virtual void FillFromNodes ( XmlNode root, string szPrefix )
        {
            if ( root == null )
            {
                return;
            }

            // en-US accepts the dot decimal separator produced by the invariant-culture writer. It
            // also accepts comma group separators, so "1,234.5" parses to 1234.5.
            CultureInfo en_US = new CultureInfo ( "en-US" );

            if ( szPrefix == null )
            {
                szPrefix = "";
            }

            XmlNode xNode = root.SelectSingleNode ( szPrefix + "X" );
            if ( xNode != null )
            {
                try
                {
                    // The parsed value goes through the X setter. A parse failure is swallowed by
                    // the empty catch and leaves X as it was; Y and Z below behave the same way.
                    X = double.Parse ( xNode.InnerText, en_US );
                }
                catch
                {
                }
            }

            xNode = root.SelectSingleNode ( szPrefix + "Y" );
            if ( xNode != null )
            {
                try
                {
                    Y = double.Parse ( xNode.InnerText, en_US );
                }
                catch
                {
                }
            }

            xNode = root.SelectSingleNode ( szPrefix + "Z" );
            if ( xNode != null )
            {
                try
                {
                    Z = double.Parse ( xNode.InnerText, en_US );
                }
                catch
                {
                }
            }
        }
        #endregion

        #region interface overridings
        public override bool Equals(object obj)
        {
            if ( ReferenceEquals ( this, obj ) )
            {
                return true;
            }
            if ( obj == null )
            {
                return false;
            }
            if ( !typeof ( Vector3d ).IsAssignableFrom ( obj.GetType () ) )
            {
                return false;
            }
            Vector3d other = ( Vector3d ) obj;
            bool condition = ( X == other.X && Y == other.Y && Z == other.Z );

            // The exact comparison runs first. The fallback tolerance is double.Epsilon, the
            // smallest positive double, so it adds only differences of at most that tiny amount,
            // not ordinary rounding error.
            if (!condition)
            {
                condition = (System.Math.Abs(this.X - other.X) <= double.Epsilon && System.Math.Abs(this.Y - other.Y) <= double.Epsilon && System.Math.Abs(this.Z - other.Z) <= double.Epsilon);
            }
            return condition;
        }

        public override int GetHashCode ()
        {
            // The hash concatenates the current-culture text of the three coordinates, so it
            // depends on the thread culture. Points such as (1, 23, 4) and (12, 3, 4) both produce
            // "1234" and share a hash.
            string xHashString = _X.ToString () + _Y.ToString () + _Z.ToString ();

            return xHashString.GetHashCode ();
        }

        public override string ToString ()
        {
            // Formats with the current culture, unlike the delimiter overload below, which uses
            // the invariant culture.
            return string.Format ( "{0},{1},{2}", X, Y, Z );
        }

        public virtual string ToString ( string delimeter )
        {
            return string.Format ( "{0}{1}{2}{3}{4}", X.ToString ( CultureInfo.InvariantCulture ), delimeter,
                                         Y.ToString ( CultureInfo.InvariantCulture ), delimeter,
                                         Z.ToString ( CultureInfo.InvariantCulture ) );
        }
        #endregion
    }
}
