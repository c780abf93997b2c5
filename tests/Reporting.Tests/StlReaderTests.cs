using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Norvalin.IO;
using Norvalin.Isa.Domain.CadCam;
using Xunit;

public unsafe class StlReaderTests : IDisposable
{
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "stl-" + Guid.NewGuid().ToString("N"));

    public StlReaderTests()
    {
        Directory.CreateDirectory(m_Dir);
    }

    public void Dispose()
    {
        Directory.Delete(m_Dir, true);
    }

    // The 12 facets of the box [x0,x1] x [y0,y1] x [z0,z1]; normals left zero.
    private static List<float[]> Box(float x0, float y0, float z0, float x1, float y1, float z1)
    {
        float[][] c = new float[8][];
        for (int i = 0; i < 8; i++)
            c[i] = new[] { (i & 1) == 0 ? x0 : x1, (i & 2) == 0 ? y0 : y1, (i & 4) == 0 ? z0 : z1 };
        // Four corners per face, wound so the normal points out of the box; the first face, 0 2 3
        // 1, is z = z0, facing -z.
        int[] quads = { 0, 2, 3, 1, 4, 5, 7, 6, 0, 1, 5, 4, 2, 6, 7, 3, 0, 4, 6, 2, 1, 3, 7, 5 };
        List<float[]> facets = new List<float[]>();
        for (int q = 0; q < 6; q++)
        {
            int a = quads[q * 4], b = quads[q * 4 + 1], d = quads[q * 4 + 2], e = quads[q * 4 + 3];
            facets.Add(Facet(c[a], c[b], c[d]));
            // Each quad is split along its a-d diagonal.
            facets.Add(Facet(c[a], c[d], c[e]));
        }
        return facets;
    }

    private static float[] Facet(float[] p, float[] q, float[] r)
    {
        // This is the STL facet order: normal first, then the three vertices.
        return new float[] { 0, 0, 0, p[0], p[1], p[2], q[0], q[1], q[2], r[0], r[1], r[2] };
    }

    private string WriteBinary(string name, string header, List<float[]> facets)
    {
        string path = Path.Combine(m_Dir, name);
        using (BinaryWriter w = new BinaryWriter(File.Create(path)))
        {
            // The binary header is exactly 80 bytes, zero padded after the text.
            byte[] head = new byte[80];
            Encoding.ASCII.GetBytes(header).CopyTo(head, 0);
            w.Write(head);
            w.Write((uint)facets.Count);
            foreach (float[] f in facets)
            {
                foreach (float v in f)
                    w.Write(v);
                // The attribute byte count closes each 50-byte facet record.
                w.Write((ushort)0);
            }
        }
        return path;
    }

    private string WriteAscii(string name, List<float[]> facets)
    {
        StringBuilder sb = new StringBuilder("solid part\n");
        foreach (float[] f in facets)
        {
            // InvariantCulture keeps '.' as the decimal point whatever the machine's culture.
            sb.AppendFormat(CultureInfo.InvariantCulture, "  facet normal {0} {1} {2}\n    outer loop\n", f[0], f[1], f[2]);
            for (int c = 0; c < 3; c++)
                sb.AppendFormat(CultureInfo.InvariantCulture, "      vertex {0:E6} {1:E6} {2:E6}\n", f[3 + c * 3], f[4 + c * 3], f[5 + c * 3]);
            sb.Append("    endloop\n  endfacet\n");
        }
        sb.Append("endsolid part\n");
        string path = Path.Combine(m_Dir, name);
        File.WriteAllText(path, sb.ToString());
        return path;
    }

    private static float[] Bounds(TriangleMeshFloat* mesh)
    {
        float[] b = { float.MaxValue, float.MaxValue, float.MaxValue, float.MinValue, float.MinValue, float.MinValue };
        for (int i = 0; i < mesh->VertexCount; i++)
            for (int k = 0; k < 3; k++)
            {
                b[k] = Math.Min(b[k], mesh->Vertices[i * 3 + k]);
                b[k + 3] = Math.Max(b[k + 3], mesh->Vertices[i * 3 + k]);
            }
        return b;
    }

    [Fact]
    public void ReadsBinaryPreparationAndAsciiRestoration()
    {
        string prep = WriteBinary("prep.stl", "binary preparation", Box(-5, -4, 0, 5, 4, 7.5f));
        List<float[]> crown = Box(-4.5f, -3.5f, 6, 4.5f, 3.5f, 11);
        // The two removed facets are the bottom face, z = 6.
        crown.RemoveRange(0, 2);   // open at the bottom: 10 facets
        string rest = WriteAscii("crown.stl", crown);

        using (CadCamModelStlReader reader = new CadCamModelStlReader())
        {
            List<int[]> progress = new List<int[]>();
            reader.ProgressUpdate += (current, total) => progress.Add(new[] { current, total });
            reader.Open(prep, rest);

            CCOpticalImpression meta = reader.LoadMetaInfo();
            Assert.Equal(SourceFormat.SF_STL, meta.InputScanInformation.OriginalSourceFormat);
            Assert.Equal(1, meta.Restorations.Count);
            // A second call returns the same object rather than reading again.
            Assert.Same(meta, reader.LoadMetaInfo());

            TriangleMeshFloat* p = reader.LoadPreparation();
            Assert.Equal(12, p->TriangleCount);
            // The 36 facet corners share the box's 8 corners, so shared vertices are merged.
            Assert.Equal(8, p->VertexCount);
            Assert.Equal(new float[] { -5, -4, 0, 5, 4, 7.5f }, Bounds(p));
            // zero normals in the file are taken from the winding: the first facet lies in z = 0 facing down
            Assert.Equal(new float[] { 0, 0, -1 }, new[] { p->Normals[0], p->Normals[1], p->Normals[2] });
            // The last progress report has current equal to total.
            Assert.Equal(new[] { 12, 12 }, progress[progress.Count - 1]);
            TriangleMeshFloat.Delete(p);

            TriangleMeshFloat* r = reader.LoadRestauration(0);
            Assert.Equal(10, r->TriangleCount);
            Assert.Equal(8, r->VertexCount);
            Assert.Equal(new float[] { -4.5f, -3.5f, 6, 4.5f, 3.5f, 11 }, Bounds(r));
            // After merging, every triangle index must still point at a vertex.
            for (int t = 0; t < r->TriangleCount * 3; t++)
                Assert.InRange(r->Triangles[t], 0, r->VertexCount - 1);
            TriangleMeshFloat.Delete(r);
        }
    }

    [Fact]
    public void BinaryFileWhoseHeaderStartsWithSolidIsReadAsBinary()
    {
        // The header starts with "solid", as an ASCII file does, yet the file must still be read
        // as binary.
        string prep = WriteBinary("solid.stl", "solid exported by a scanner", Box(0, 0, 0, 1, 2, 3));
        CadCamModelStlReader reader = new CadCamModelStlReader();
        reader.Open(prep);
        TriangleMeshFloat* p = reader.LoadPreparation();
        Assert.Equal(12, p->TriangleCount);
        Assert.Equal(new float[] { 0, 0, 0, 1, 2, 3 }, Bounds(p));
        TriangleMeshFloat.Delete(p);
        // Opened with one file only, there is no restoration.
        Assert.Equal(0, reader.LoadMetaInfo().Restorations.Count);
    }

    [Fact]
    public void BrokenFilesAndUnsupportedRequestsThrow()
    {
        CadCamModelStlReader reader = new CadCamModelStlReader();
        // Open needs at least one file.
        Assert.Throws<ArgumentException>(() => reader.Open());

        string ascii = WriteAscii("cut.stl", Box(0, 0, 0, 1, 1, 1));
        // Cut after 200 characters, in the middle of the facets.
        File.WriteAllText(ascii, File.ReadAllText(ascii).Substring(0, 200));
        string text = Path.Combine(m_Dir, "text.stl");
        // Over 84 bytes of text, long enough for a binary header and count, yet not a valid STL.
        File.WriteAllText(text, "this is no STL file but long enough to pass for an 84 byte header......................");
        string twoCorners = Path.Combine(m_Dir, "two.stl");
        // A facet with only two vertices.
        File.WriteAllText(twoCorners, "solid s\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 1 0 0\nendloop\nendfacet\nendsolid s\n");

        // The first file is the preparation; the others are restorations 0 and 1.
        reader.Open(ascii, text, twoCorners);
        Assert.Throws<InvalidDataException>(() => { reader.LoadPreparation(); });
        Assert.Throws<InvalidDataException>(() => { reader.LoadRestauration(0); });
        Assert.Throws<InvalidDataException>(() => { reader.LoadRestauration(1); });
        Assert.Throws<NotImplementedException>(() => { reader.LoadPreparationMargin(new CCPreparationMargin()); });
    }
}
