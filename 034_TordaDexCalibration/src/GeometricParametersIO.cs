/*
 * Maps a calibration ID and sequence ID to a calibration file path, checks every such file in a
 * directory, and holds a set of 12-value calibration matrices with the timestamps of the first and
 * last calibration images. CheckCalibFiles builds the same file names as GetCalibFilename, loads
 * each existing file into one reused instance and throws on the first failure. After SetMatrices
 * or a load, GetMatrix by timestamp blends the two neighbouring matrices linearly according to
 * where the timestamp falls between the start and end timestamps.
 */
using System;
using System.IO;

namespace TordaDex.Calibration
{
    public partial class GeometricParametersIO
    {
        /// <summary>
        /// Defaults to a 1024 by 1024 image with no matrices and both timestamps at zero.
        /// </summary>
        public GeometricParametersIO()
        {
            m_iNumMatrices = 0;
            m_ImageWidth = 1024;
            m_ImageHeight = 1024;
            m_StartTimeStamp = 0;
            m_EndTimeStamp = 0;
        }

        
                //Parameter CalibID: 0=Geometric.bin, 1=Geo01.bin ... 15=Geo15.bin, 
                //6mm Focus Calibration 40000<=SeqID<50000: Geometric.bin always
        #region static functions
        public static string GetCalibFilename(string strPath, uint CalibID, uint SequenceID)
        {
            string filename;

            // Because && binds tighter than ||, this reads as (sequence in 40000..49999) or
            // CalibID 0, so such a sequence gets geometric.bin whatever its CalibID.
            if(SequenceID >= 40000 && SequenceID < 50000 || CalibID == 0)
            {
                filename = "\\geometric.bin";
            }
            else
            {
                if (CalibID >= 1 && CalibID <= 15)
                {
                    uint num = CalibID;
                    // D2 pads to two digits, so CalibID 7 gives "\geo07.bin".
                    filename = "\\geo" + num.ToString("D2") + ".bin";
                }
                else
                {
                    // IDs above 15 yield an empty string rather than a path, so callers must test
                    // for it.
                    return "";
                }
            }

            // Only the directory part of strPath is kept, so strPath is a file path whose folder
            // holds the calibration files.
            return Path.GetDirectoryName(strPath) + filename;
        }

        /* This function checks at build-time that all calibration files present in strPath are valid
         * and - if fCheckHD = true - calibration files are valid for HD-mode (duration>=1000ms) */
        public static void CheckCalibFiles(string strPath, bool fCheckHD)
        {
            // One instance is reloaded for each file, so its fields always hold the values of the
            // file most recently loaded.
            GeometricParametersIO IO = new GeometricParametersIO();
            double[] OriginIteratedMapped = { 0, 0, 0 };
            string filename;

            // Index 0 maps to geometric.bin and 1 to 15 to geo01.bin through geo15.bin, the same
            // names GetCalibFilename builds.
            for(uint i=0; i<=15; i++)
            {
                if (i == 0)
                {
                    filename = "\\geometric.bin";
                }
                else
                {
                    uint num = i;
                    filename = "\\geo" + num.ToString("D2") + ".bin";
                }

                string completepath = Path.GetDirectoryName(strPath) + filename;
                // A missing file is skipped, so an empty folder passes the check without error.
                if(File.Exists(completepath))
                {
                    if(!(IO.LoadFromFile(completepath, 0, 0))|| !(IO.CalcCenter(OriginIteratedMapped)))
                    {
                        throw new Exception("Invalid calibration file: " + completepath); //this should never happen, because calibration files are always created at build.
                    }

                    if(fCheckHD)
                    {
                        double Start = IO.m_StartTimeStamp;
                        double End = IO.m_EndTimeStamp;
                        // HD needs a span of at least 1000 between the timestamps: start 200 and
                        // end 1100 gives 1300 > 1100 and throws.
                        if (Start + 1000 > End) //Duration for HD needed
                        {
                            throw new Exception("New Calibration for HD-Mode necessary: " + completepath);
                        }
                    }
                }
            }
        }
        #endregion

        #region members

        private int m_iNumMatrices;
        private int m_ImageWidth;
        private int m_ImageHeight;
        private int m_CalibID;
        /// <summary>
        /// Flat array of 12 doubles per matrix, so matrix k fills elements k*12 to k*12+11.
        /// </summary>
        private double[] m_MatrixData;
        private double m_StartTimeStamp; //TimeStamp of First Image of calibration sequence
        private double m_EndTimeStamp;   //TimeStamp of Last Image of calibration sequence

        #endregion

        #region functions

        public bool LoadFromFile(string strFilename)
        {
            return LoadFromFile(strFilename, 0, 0);
        }

        public int GetNumMatrices() { return m_iNumMatrices; }

        //explicitly set calibration and timestamps

        public void SetMatrices(double[] MatrixData, double StartTimeStamp, double EndTimeStamp, int iNumMatrices)
        {
            // Only the array reference is stored, so later changes by the caller to that array
            // show up in GetMatrix.
            m_MatrixData = MatrixData;
            m_iNumMatrices = iNumMatrices;
            m_StartTimeStamp = StartTimeStamp;
            m_EndTimeStamp = EndTimeStamp;
        }


        //Get Calibration Matrix active for specific timestamp

        public double[] GetMatrix(double rTimeStamp)
        {
            //Find active matrix using timestamps of start and end
            int numMatrices = m_iNumMatrices;
            // A single matrix is returned as it is, with no timestamp division.
            if (numMatrices == 1)
            {
                return GetMatrix(0);
            }
            // With more than one matrix, the end timestamp must exceed the start timestamp. For
            // example, start 0, end 1000, five matrices and timestamp 300 give index 1.2, so d is
            // 1 and f is 0.2.
            double index = (rTimeStamp - m_StartTimeStamp) * (numMatrices - 1) / (m_EndTimeStamp - m_StartTimeStamp);
            int d;
            if (rTimeStamp < m_StartTimeStamp)
            {
                d = 0;
            }
            else if (rTimeStamp >= m_EndTimeStamp)
            {
                // The pair is clamped to the first or last two matrices, but f is still index
                // minus d. It is negative before the start, and 1 or more from the end onward, so
                // the blend extrapolates. At timestamp 1000, index 4 and d 3 give f 1, which is
                // exactly the last matrix.
                d = numMatrices - 2;
            }
            else
            {
                d = (int)index;
            }

            //Interpolate Parameters between two adjacent matrices
            double f = index - d;
            double omf = 1 - f;
            double[] parameters1 = GetMatrix(d);
            double[] parameters2 = GetMatrix(d + 1);
            double[] parameters = new double[12];
            for (int i = 0; i < 12; ++i)
            {
                // Continuing the example, each value is 0.8 times matrix 1 plus 0.2 times matrix
                // 2.
                parameters[i] = parameters1[i] * omf + parameters2[i] * f;
            }
            return parameters;
        }

        //Get Calibration Matrix by specifying index
        public double[] GetMatrix(int index)
        {
            double[] cp = new double[12];
            for (int i = 0; i < 12; ++i)
            {
                // Returns a copy: index 2 reads elements 24 to 35, and changing the result leaves
                // the stored data as it was.
                cp[i] = m_MatrixData[index * 12 + i];
            }
            return cp;
        }
        public double GetStartTimeStamp() { return m_StartTimeStamp; }
        public double GetEndTimeStamp() { return m_EndTimeStamp; }
        #endregion
    }
}
