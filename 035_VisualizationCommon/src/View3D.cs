/// <summary>
/// Shares one native CJHiVis3D pointer with its RenderDeviceWrapper and reads or writes
/// ProjectionScale as a double at byte offset 976 of that object, so the pointer must stay valid
/// while the view is used.
/// </summary>
public class View3D
{
    public bool IsInteracting;

    public unsafe View3D(CJHiVis3D* pVis3D)
    {
        m_RenderDevice = new RenderDeviceWrapper(pVis3D);
        m_pVis3D = pVis3D;
    }

    public RenderDeviceWrapper RenderDevice => m_RenderDevice;

    public unsafe double ProjectionScale
    {
        get => *(double*)((byte*)m_pVis3D + 976);
        set => *(double*)((byte*)m_pVis3D + 976) = value;
    }

    private readonly RenderDeviceWrapper m_RenderDevice;
    private unsafe CJHiVis3D* m_pVis3D;
}
