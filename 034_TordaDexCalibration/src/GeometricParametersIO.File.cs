using System;
using System.IO;

namespace TordaDex.Calibration
{
    /* Calibration file (geometric.bin, geo01.bin ... geo15.bin), little-endian:
     *   int32  calibration ID
     *   int32  image width, int32 image height (pixels the matrices map to)
     *   int32  number of matrices N (at least 2)
     *   double timestamp of the first and of the last image of the calibration sequence (ms)
     *   N x 12 doubles: one 3x4 projection matrix per image, row by row */
    public partial class GeometricParametersIO
    {
        /// <summary>
        /// Loads a calibration file. iImageWidth/iImageHeight give the size of the images the matrices
        /// are for; the matrices' image rows are scaled from the file's size to it (0 keeps the file's
        /// size). Returns false, leaving the loaded data as it was, for a missing or malformed file.
        /// </summary>
        public bool LoadFromFile(string strFilename, int iImageWidth, int iImageHeight)
        {
            if (!File.Exists(strFilename))
            {
                return false;
            }
            using (BinaryReader reader = new BinaryReader(File.OpenRead(strFilename)))
            {
                long length = reader.BaseStream.Length;
                if (length < 32)
                {
                    return false;
                }
                int calibID = reader.ReadInt32();
                int width = reader.ReadInt32();
                int height = reader.ReadInt32();
                int numMatrices = reader.ReadInt32();
                double start = reader.ReadDouble();
                double end = reader.ReadDouble();
                if (width <= 0 || height <= 0 || numMatrices < 2 || length != 32 + numMatrices * 12L * 8)
                {
                    return false;
                }
                double[] matrices = new double[numMatrices * 12];
                for (int i = 0; i < matrices.Length; i++)
                {
                    matrices[i] = reader.ReadDouble();
                }

                double scaleU = iImageWidth > 0 ? (double)iImageWidth / width : 1;
                double scaleV = iImageHeight > 0 ? (double)iImageHeight / height : 1;
                for (int m = 0; m < numMatrices; m++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        matrices[m * 12 + j] *= scaleU;
                        matrices[m * 12 + 4 + j] *= scaleV;
                    }
                }

                m_CalibID = calibID;
                m_ImageWidth = iImageWidth > 0 ? iImageWidth : width;
                m_ImageHeight = iImageHeight > 0 ? iImageHeight : height;
                SetMatrices(matrices, start, end, numMatrices);
                return true;
            }
        }

        /// <summary>
        /// Writes the centre of the source trajectory (the mean of the matrices' projection centres,
        /// C = -M^-1 p4 for P = [M | p4]) into Center[0..2]. Returns false without matrices or when a
        /// matrix has no projection centre (singular M).
        /// </summary>
        public bool CalcCenter(double[] Center)
        {
            if (m_iNumMatrices < 1 || Center == null || Center.Length < 3)
            {
                return false;
            }
            double[] sum = { 0, 0, 0 };
            for (int m = 0; m < m_iNumMatrices; m++)
            {
                double[] p = GetMatrix(m);
                // Cofactors of M = rows (p0 p1 p2), (p4 p5 p6), (p8 p9 p10).
                double c00 = p[5] * p[10] - p[6] * p[9], c01 = p[6] * p[8] - p[4] * p[10], c02 = p[4] * p[9] - p[5] * p[8];
                double c10 = p[2] * p[9] - p[1] * p[10], c11 = p[0] * p[10] - p[2] * p[8], c12 = p[1] * p[8] - p[0] * p[9];
                double c20 = p[1] * p[6] - p[2] * p[5], c21 = p[2] * p[4] - p[0] * p[6], c22 = p[0] * p[5] - p[1] * p[4];
                double det = p[0] * c00 + p[1] * c01 + p[2] * c02;
                if (Math.Abs(det) < 1e-12 || double.IsNaN(det))
                {
                    return false;
                }
                // M^-1 = adj(M) / det, adj = transposed cofactors.
                sum[0] -= (c00 * p[3] + c10 * p[7] + c20 * p[11]) / det;
                sum[1] -= (c01 * p[3] + c11 * p[7] + c21 * p[11]) / det;
                sum[2] -= (c02 * p[3] + c12 * p[7] + c22 * p[11]) / det;
            }
            for (int i = 0; i < 3; i++)
            {
                Center[i] = sum[i] / m_iNumMatrices;
            }
            return true;
        }
    }
}
