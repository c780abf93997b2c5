using System;
using System.IO;
using TordaDex.Calibration;
using Xunit;

public class CalibrationTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own directory, so tests never see each other's calibration
    /// files; Dispose deletes it with everything in it.
    /// </summary>
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "calib-" + Guid.NewGuid().ToString("N"));

    public CalibrationTests()
    {
        Directory.CreateDirectory(m_Dir);
    }

    public void Dispose()
    {
        Directory.Delete(m_Dir, true);
    }

    // Projection matrices P = [M | -M S] of n sources S on a circle of radius 500 around centre,
    // M = K * Rz(angle) with a focal length of 1000 and the principal point in the image middle.
    private static double[] CircleMatrices(int n, double[] centre, int size)
    {
        double[] data = new double[n * 12];
        for (int m = 0; m < n; m++)
        {
            // Matrix m belongs to the source at angle 2 pi m / n on the circle.
            double a = 2 * Math.PI * m / n, c = Math.Cos(a), s = Math.Sin(a);
            double[,] r = { { c, -s, 0 }, { s, c, 0 }, { 0, 0, 1 } };
            double[,] k = { { 1000, 0, size / 2.0 }, { 0, 1000, size / 2.0 }, { 0, 0, 1 } };
            double[] src = { centre[0] + 500 * c, centre[1] + 500 * s, centre[2] };
            for (int i = 0; i < 3; i++)
            {
                double t = 0;
                for (int j = 0; j < 3; j++)
                {
                    double v = 0;
                    for (int l = 0; l < 3; l++)
                        v += k[i, l] * r[l, j];
                    data[m * 12 + i * 4 + j] = v;
                    // Summing -M[i, j] * S[j] over j gives row i of the fourth column -M S.
                    t -= v * src[j];
                }
                data[m * 12 + i * 4 + 3] = t;
            }
        }
        return data;
    }

    /// <summary>
    /// File layout: int id, int width, int height, int matrix count, double start, double end, then
    /// count * 12 doubles, one matrix after another.
    /// </summary>
    private string WriteCalibFile(string name, int calibId, int size, double start, double end, double[] matrices)
    {
        string path = Path.Combine(m_Dir, name);
        using (BinaryWriter w = new BinaryWriter(File.Create(path)))
        {
            w.Write(calibId);
            w.Write(size);
            w.Write(size);
            // The count is derived from the data, at 12 values per matrix.
            w.Write(matrices.Length / 12);
            w.Write(start);
            w.Write(end);
            foreach (double v in matrices)
                w.Write(v);
        }
        return path;
    }

    [Theory]
    [InlineData(0u, 0u, "geometric.bin")]
    [InlineData(3u, 0u, "geo03.bin")]
    [InlineData(15u, 12u, "geo15.bin")]
    [InlineData(7u, 40000u, "geometric.bin")]
    [InlineData(7u, 49999u, "geometric.bin")]
    [InlineData(7u, 50000u, "geo07.bin")]
    public void CalibrationFileNames(uint calibId, uint sequenceId, string file)
    {
        string dir = Path.Combine("Sidexis", "Calib");
        // Id 0 gives geometric.bin and any other id gives geo plus two digits. With a sequence id
        // from 40000 to 49999 the name falls back to geometric.bin, while 50000 uses the numbered
        // file again.
        Assert.Equal(dir + "\\" + file, GeometricParametersIO.GetCalibFilename(Path.Combine(dir, "any.dat"), calibId, sequenceId));
    }

    [Theory]
    [InlineData(600.0, 24.0)]   // index 2.4: 0.6 of matrix 2 and 0.4 of matrix 3
    [InlineData(0.0, 0.0)]
    [InlineData(1000.0, 40.0)]
    [InlineData(1125.0, 45.0)]  // past the end: the last pair extrapolated
    [InlineData(-250.0, -10.0)] // before the start: the first pair extrapolated
    public void MatricesAreBlendedByTimestamp(double timestamp, double expected)
    {
        double[] data = new double[5 * 12];
        for (int i = 0; i < data.Length; i++)
            data[i] = (i / 12) * 10 + (i % 12) * 0.5;
        GeometricParametersIO io = new GeometricParametersIO();
        // Five matrices spread over 0 to 1000 are 250 apart, so index = timestamp / 250 and the
        // expected value is 10 * index; for example, 1125 gives index 4.5 and 45.
        io.SetMatrices(data, 0, 1000, 5);

        double[] m = io.GetMatrix(timestamp);
        for (int i = 0; i < 12; i++)
            Assert.Equal(expected + i * 0.5, m[i], 9);
    }

    [Fact]
    public void ASingleMatrixAnswersEveryTimestamp()
    {
        double[] data = new double[12];
        for (int i = 0; i < data.Length; i++)
            data[i] = i;
        GeometricParametersIO io = new GeometricParametersIO();
        io.SetMatrices(data, 0, 1000, 1);
        // With one matrix there is nothing to blend, so every timestamp returns it unchanged.
        Assert.Equal(data, io.GetMatrix(500.0));
    }

    [Fact]
    public void LoadsCalibrationFileAndFindsTheCentre()
    {
        double[] centre = { 12.5, -3, 40 };
        string path = WriteCalibFile("geometric.bin", 0, 1024, 200, 14200, CircleMatrices(36, centre, 1024));

        GeometricParametersIO io = new GeometricParametersIO();
        Assert.True(io.LoadFromFile(path));
        Assert.Equal(36, io.GetNumMatrices());
        Assert.Equal(200, io.GetStartTimeStamp());
        Assert.Equal(14200, io.GetEndTimeStamp());
        double[] found = { 0, 0, 0 };
        // All sources lie on a circle around this centre, so it must be recovered to 6 decimals.
        Assert.True(io.CalcCenter(found));
        for (int i = 0; i < 3; i++)
            Assert.Equal(centre[i], found[i], 6);

        // for images of half the size the image rows of each matrix are halved
        double[] full = io.GetMatrix(3);
        Assert.True(io.LoadFromFile(path, 512, 512));
        double[] half = io.GetMatrix(3);
        for (int i = 0; i < 12; i++)
            Assert.Equal(i < 8 ? full[i] / 2 : full[i], half[i], 9);
    }

    [Fact]
    public void MissingShortOrSingularCalibrationIsRejected()
    {
        GeometricParametersIO io = new GeometricParametersIO();
        Assert.False(io.LoadFromFile(Path.Combine(m_Dir, "none.bin")));
        string cut = WriteCalibFile("cut.bin", 1, 1024, 0, 2000, CircleMatrices(4, new double[3], 1024));
        // The file is cut to 40 bytes, too short to hold its matrices.
        File.WriteAllBytes(cut, new byte[40]);
        Assert.False(io.LoadFromFile(cut));
        // A failed load leaves no usable matrices, so CalcCenter fails as well.
        Assert.False(io.CalcCenter(new double[3]));

        // Zero matrices have a valid layout and load, but no centre can be found from them.
        Assert.True(io.LoadFromFile(WriteCalibFile("zero.bin", 1, 1024, 0, 2000, new double[24])));
        Assert.False(io.CalcCenter(new double[3]));
    }

    [Fact]
    public void CheckCalibFilesAcceptsValidFilesAndDemandsHdDuration()
    {
        WriteCalibFile("geometric.bin", 0, 1024, 0, 9000, CircleMatrices(8, new double[3], 1024));
        WriteCalibFile("geo02.bin", 2, 1024, 100, 1100, CircleMatrices(8, new double[3], 1024));
        string anyFile = Path.Combine(m_Dir, "calib.ini");
        // Any path in the directory will do; the calibration files next to it are checked.
        GeometricParametersIO.CheckCalibFiles(anyFile, true);

        WriteCalibFile("geo05.bin", 5, 1024, 200, 1100, CircleMatrices(8, new double[3], 1024));
        GeometricParametersIO.CheckCalibFiles(anyFile, false);
        // With HD demanded, geo05 (900 long, 200 to 1100) fails, while geo02 (1000 long) passed
        // before.
        Exception hd = Assert.Throws<Exception>(() => GeometricParametersIO.CheckCalibFiles(anyFile, true));
        Assert.StartsWith("New Calibration for HD-Mode necessary", hd.Message);

        WriteCalibFile("geo05.bin", 5, 1024, 200, 1100, new double[8 * 12]);
        // Zero matrices make the file invalid even without the HD check.
        Exception invalid = Assert.Throws<Exception>(() => GeometricParametersIO.CheckCalibFiles(anyFile, false));
        Assert.StartsWith("Invalid calibration file", invalid.Message);
    }
}
