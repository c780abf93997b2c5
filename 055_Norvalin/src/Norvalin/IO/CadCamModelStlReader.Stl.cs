using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Norvalin.IO
{
    public partial class CadCamModelStlReader
    {
        /// <summary>
        /// Reads a binary or ASCII STL file into a new mesh; equal corner points become one vertex.
        /// Progress goes out as (facets read, facet count).
        /// </summary>
        unsafe TriangleMeshFloat* ReadStlFile(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            List<float> facets = new List<float>(); // per facet: normal, then three corners
            // Binary only when the count at offset 80 matches the length exactly: 80-byte header,
            // 4-byte count, 50 bytes per facet. Two facets give 84 + 100 = 184. The 50L keeps the
            // product in long, so a large count cannot wrap.
            bool binary = data.Length >= 84 && 84 + 50L * BitConverter.ToUInt32(data, 80) == data.Length;
            if (binary)
            {
                int count = (int)BitConverter.ToUInt32(data, 80);
                for (int i = 0; i < count; i++)
                {
                    // Twelve floats per facet (normal, then three corners); the last two bytes of
                    // each 50 are skipped.
                    for (int k = 0; k < 12; k++)
                    {
                        facets.Add(BitConverter.ToSingle(data, 84 + i * 50 + k * 4));
                    }
                    // Progress only every 4096 facets; the final call comes after the mesh is
                    // built.
                    if ((i + 1) % 4096 == 0)
                    {
                        RaiseProgressUpdateEvent(i + 1, count);
                    }
                }
            }
            else
            {
                string text = Encoding.ASCII.GetString(data);
                if (!text.TrimStart().StartsWith("solid", StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidDataException("Not an STL file: " + fileName);
                }
                string[] tokens = text.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                int corners = 0;
                for (int t = 0; t < tokens.Length; t++)
                {
                    if (tokens[t] == "normal" || tokens[t] == "vertex")
                    {
                        if (t + 3 >= tokens.Length)
                        {
                            throw new InvalidDataException("Truncated STL file: " + fileName);
                        }
                        for (int k = 1; k <= 3; k++)
                        {
                            facets.Add(float.Parse(tokens[t + k], NumberStyles.Float, CultureInfo.InvariantCulture));
                        }
                        // A normal resets the corner count, so endfacet can check that exactly
                        // three vertices followed it.
                        corners = tokens[t] == "normal" ? 0 : corners + 1;
                        // Skips the three numbers just read.
                        t += 3;
                    }
                    else if (tokens[t] == "endfacet" && (corners != 3 || facets.Count % 12 != 0))
                    {
                        throw new InvalidDataException("Facet without three vertices in STL file: " + fileName);
                    }
                }
                // A file cut short ends without "endsolid" after its last vertex.
                if (facets.Count % 12 != 0 || Array.LastIndexOf(tokens, "endsolid") < Array.LastIndexOf(tokens, "vertex"))
                {
                    throw new InvalidDataException("Truncated STL file: " + fileName);
                }
            }

            int triangleCount = facets.Count / 12;
            // Corners merge only on exact float equality; points that differ in the last bit stay
            // separate vertices.
            Dictionary<Tuple<float, float, float>, int> vertexIndex = new Dictionary<Tuple<float, float, float>, int>();
            List<float> vertices = new List<float>();
            int[] triangles = new int[triangleCount * 3];
            float[] normals = new float[triangleCount * 3];
            for (int i = 0; i < triangleCount; i++)
            {
                int f = i * 12;
                for (int c = 0; c < 3; c++)
                {
                    Tuple<float, float, float> p = Tuple.Create(facets[f + 3 + c * 3], facets[f + 4 + c * 3], facets[f + 5 + c * 3]);
                    int index;
                    if (!vertexIndex.TryGetValue(p, out index))
                    {
                        // New vertices are numbered in order of first use, which matches their
                        // place in vertices.
                        index = vertexIndex.Count;
                        vertexIndex.Add(p, index);
                        vertices.Add(p.Item1);
                        vertices.Add(p.Item2);
                        vertices.Add(p.Item3);
                    }
                    triangles[i * 3 + c] = index;
                }
                // A zero normal (allowed by STL) is taken from the corners' winding.
                float nx = facets[f], ny = facets[f + 1], nz = facets[f + 2];
                if (nx == 0 && ny == 0 && nz == 0)
                {
                    // Cross product of (corner 2 - corner 1) and (corner 3 - corner 1), so the
                    // normal follows the right-hand rule of the corner order.
                    float ax = facets[f + 6] - facets[f + 3], ay = facets[f + 7] - facets[f + 4], az = facets[f + 8] - facets[f + 5];
                    float bx = facets[f + 9] - facets[f + 3], by = facets[f + 10] - facets[f + 4], bz = facets[f + 11] - facets[f + 5];
                    nx = ay * bz - az * by;
                    ny = az * bx - ax * bz;
                    nz = ax * by - ay * bx;
                }
                float length = (float)Math.Sqrt(nx * nx + ny * ny + nz * nz);
                // A degenerate facet keeps a zero normal instead of dividing by zero.
                if (length > 0)
                {
                    nx /= length;
                    ny /= length;
                    nz /= length;
                }
                normals[i * 3] = nx;
                normals[i * 3 + 1] = ny;
                normals[i * 3 + 2] = nz;
            }

            // The mesh is sized by the merged vertex count, not by three per facet.
            TriangleMeshFloat* mesh = TriangleMeshFloat.Create(vertexIndex.Count, triangleCount);
            for (int i = 0; i < vertices.Count; i++)
            {
                mesh->Vertices[i] = vertices[i];
            }
            for (int i = 0; i < triangles.Length; i++)
            {
                mesh->Triangles[i] = triangles[i];
                mesh->Normals[i] = normals[i];
            }
            RaiseProgressUpdateEvent(triangleCount, triangleCount);
            return mesh;
        }
    }
}
