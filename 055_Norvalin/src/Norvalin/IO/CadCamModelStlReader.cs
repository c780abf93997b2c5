/*
 * Reads a CAD/CAM model from STL files. Open takes the preparation file first and any restoration
 * files after it. LoadMetaInfo builds and caches an impression with one empty restoration per
 * restoration file. The Load methods read the matching file into a native triangle mesh, so Open
 * must run first.
 */
using Norvalin.Isa.Domain.CadCam;
using System;

namespace Norvalin.IO
{
    public partial class CadCamModelStlReader : CadCamModelIO
    {
        private string m_PreparationFileName;

        private string[] m_RestaurationFileNames;

        public CadCamModelStlReader()
        {
        }

        public override void Open(params string[] filenames)
        {
            // An empty list throws, while a single name gives zero restorations.
            if (filenames.Length < 1)
            {
                throw new ArgumentException("CadCamModelStlReader::Open needs at least one filename");
            }

            m_PreparationFileName = filenames[0];
            // Open("p.stl","a.stl","b.stl") stores p.stl as the preparation and a length-2 array,
            // so restoration index 0 is a.stl.
            m_RestaurationFileNames = new string[filenames.Length - 1];
            for (int i = 1; i < filenames.Length; i++)
            {
                m_RestaurationFileNames[i - 1] = filenames[i];
            }
        }

        public override void Close()
        {
        }

        public override CCOpticalImpression LoadMetaInfo()
        {
            // Returning the cached impression keeps repeated calls from adding restorations twice.
            if (m_OpticalImpression != null) { return m_OpticalImpression; }

            m_OpticalImpression = new CCOpticalImpression();
            m_OpticalImpression.InputScanInformation = new ScanInformation();
            m_OpticalImpression.InputScanInformation.OriginalSourceFormat = SourceFormat.SF_STL;

            for (int i = 0; i < m_RestaurationFileNames.Length; i++)
            {
                m_OpticalImpression.Restorations.Add(new CCRestoration());
            }

            return m_OpticalImpression;
        }

        unsafe public override TriangleMeshFloat* LoadPreparation()
        {
            return (TriangleMeshFloat*)ReadStlFile(m_PreparationFileName);
        }

        unsafe public override TriangleMeshFloat* LoadRestauration(int index)
        {
            // An index outside the restoration file array throws IndexOutOfRangeException.
            return (TriangleMeshFloat*)ReadStlFile(m_RestaurationFileNames[index]);
        }

        unsafe public override TriangleMeshFloat* LoadPreparationMargin(CCPreparationMargin prepMargin)
        {
            throw new NotImplementedException("CadCamModelStlReader does not support preparation margins.");
        }
    }
}
