/// <summary>
/// Stores the CJHiVis3D pointer it is given, without dereferencing it.
/// </summary>
public class RenderDeviceWrapper
{
    private unsafe CJHiVis3D* m_pVis3D;

    public unsafe RenderDeviceWrapper(CJHiVis3D* pVis3D)
    {
        m_pVis3D = pVis3D;
    }
}
