using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Reset3D.COM
{
    /// <summary>
    /// This is the late-bound contract for hosts. Dispatch IDs must stay stable, because callers
    /// may bind to them by number.
    /// </summary>
    [Guid("00EDCD42-CF09-4526-B976-AB8A0052EE7D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IReset3D
    {
        /// <summary>
        /// 设置复位状态：
        /// 0：未复位
        /// 1：复位中
        /// 2：复位成功
        /// -1：复位中断
        /// -2：复位失败.
        /// </summary>
        [DispId(1)]
        int State {set;}

        /// <summary>
        /// 设置显示的区域坐标文本.
        /// </summary>
        [DispId(2)]
        string DesignAreaText {set;}

        /// <summary>
        /// 设置真实机床坐标系全局X坐标系偏移量-用作X轴换向.
        /// </summary>
        [DispId(3)]
        double Dx { get; set; }

        /// <summary>
        /// 设置真实机床坐标系全局Y坐标系偏移量-用作Y相换向.
        /// </summary>
        [DispId(4)]
        double Dy { get; set; }

        /// <summary>
        /// 设置切割偏置值(mm).
        /// </summary>
        [DispId(5)]
        double C1 { get; set; }

        /// <summary>
        /// 设置转丝单位偏差.
        /// </summary>
        [DispId(6)]
        double TurnUnitOffset { get; set; }

        /// <summary>
        /// 设置切割B轴坐标值(mm).
        /// </summary>
        [DispId(9)]
        double Bx { get; set; }

        /// <summary>
        /// 设置切割B轴Y坐标值(mm).
        /// </summary>
        [DispId(10)]
        double By { get; set; }

        /// <summary>
        /// 设置切割废料B轴坐标值(mm).
        /// </summary>
        [DispId(11)]
        double Bwx { get; set; }

        /// <summary>
        /// 设置送丝废料B轴Y坐标值(mm).
        /// </summary>
        [DispId(12)]
        double Bwy { get; set; }

        /// <summary>
        /// 设置状态说明文本.
        /// </summary>
        [DispId(13)]
        string StatusText { set; }

        /// <summary>
        /// 设置是否DEBUG模式.
        /// </summary>
        [DispId(14)]
        bool IsDebug { set; }

        /// <summary>
        /// 设置第一工艺补偿面到中导板高度(mm).
        /// </summary>
        [DispId(15)]
        double A1 { get; set; }

        /// <summary>
        /// 设置第二工艺补偿面到中导板高度(mm).
        /// </summary>
        [DispId(16)]
        double A2 { get; set; }

        /// <summary>
        /// 设置两个补偿角的差.
        /// </summary>
        [DispId(17)]
        double DAlpha { get; set; }
    }
}
