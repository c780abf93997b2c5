using System;
using System.Runtime.InteropServices;

namespace Norvalin.IO
{
    /// <summary>
    /// Triangle mesh in native memory, as the readers hand it to the native viewer: VertexCount
    /// vertices (x, y, z), TriangleCount triangles of three vertex indices each, and one unit normal
    /// (x, y, z) per triangle. Delete releases a mesh made by Create.
    /// </summary>
    public unsafe struct TriangleMeshFloat
    {
        public int VertexCount;
        public float* Vertices;
        public int TriangleCount;
        public int* Triangles;
        public float* Normals;

        public static TriangleMeshFloat* Create(int vertexCount, int triangleCount)
        {
            TriangleMeshFloat* mesh = (TriangleMeshFloat*)Marshal.AllocHGlobal(sizeof(TriangleMeshFloat));
            mesh->VertexCount = vertexCount;
            mesh->Vertices = (float*)Marshal.AllocHGlobal(Math.Max(1, vertexCount * 3 * sizeof(float)));
            mesh->TriangleCount = triangleCount;
            mesh->Triangles = (int*)Marshal.AllocHGlobal(Math.Max(1, triangleCount * 3 * sizeof(int)));
            mesh->Normals = (float*)Marshal.AllocHGlobal(Math.Max(1, triangleCount * 3 * sizeof(float)));
            return mesh;
        }

        public static void Delete(TriangleMeshFloat* mesh)
        {
            if (mesh == null)
            {
                return;
            }
            Marshal.FreeHGlobal((IntPtr)mesh->Vertices);
            Marshal.FreeHGlobal((IntPtr)mesh->Triangles);
            Marshal.FreeHGlobal((IntPtr)mesh->Normals);
            Marshal.FreeHGlobal((IntPtr)mesh);
        }
    }
}
