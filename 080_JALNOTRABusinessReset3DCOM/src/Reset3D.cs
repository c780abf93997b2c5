/*
 * Keeps the parameters and status of a 3D device reset for a COM client, and calls that client
 * back when a reset adjustment, a save or a cancel is needed. The client writes values through
 * IReset3D. Each property setter stores a value and calls RaisePropertyChanged only when the new
 * value differs from the stored one. The three Trigger methods are not visible to COM. Each one
 * queues its event on the thread pool, so it returns before the client handler runs. Any exception
 * from queuing or from the handler goes to OnComClientException, and Cancel passes the current
 * reset state as its argument.
 */
using EVTELIO.Business.Common;
using EVTELIO.Instrumentation.Logging.Contracts;
using EVTELIO.Instrumentation.MessageBoxService.Contracts;
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace JALNOTRA.Business.Reset3D.COM
{
    /// <summary>
    /// 3D设备复位对象.
    /// </summary>
    [ComSourceInterfaces(typeof(IReset3DEvents))]
    [Guid("A38F8A3F-1CA5-449B-9927-086FC15B8201")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Reset3D : ComConnectionBase, IReset3D
    {
        #region 字段

        /// <summary>
        /// 当前状态：
        /// 0：未复位
        /// 1：复位中
        /// 2：复位成功
        /// -1：复位中断
        /// -2：复位失败
        /// </summary>
        private int _state;

        // 设计平台区域LWPolyLine结构的点坐标字符串.
        private string _designAreaText;

        /// <summary>
        /// 真实机床坐标系全局X坐标系偏移量-用作X轴换向.
        /// </summary>
        private double _dx;

        /// <summary>
        /// 真实机床坐标系全局Y坐标系偏移量-用作Y相换向.
        /// </summary>
        private double _dy;

        /// <summary>
        /// 切割偏置值(mm).
        /// </summary>
        private double _c1;

        /// <summary>
        /// 切割B轴坐标值(mm).
        /// </summary>
        private double _bx;

        /// <summary>
        /// 送丝B轴Y坐标值(mm).
        /// </summary>
        private double _by;

        /// <summary>
        /// 切割废料B轴坐标值(mm).
        /// </summary>
        private double _bwx;

        /// <summary>
        /// 送丝废料B轴Y坐标值(mm).
        /// </summary>
        private double _bwy;

        /// <summary>
        /// 状态栏文本.
        /// </summary>
        private string _statusText;

        /// <summary>
        /// 是否启动DEBUG模式.
        /// </summary>
        private bool _isDebug;

        /// <summary>
        /// 第一工艺补偿面到中导板高度(mm).
        /// </summary>
        private double _a1;

        /// <summary>
        /// 第二工艺补偿面到中导板高度(mm).
        /// </summary>
        private double _a2;

        /// <summary>
        /// 两个补偿角的差.
        /// </summary>
        private double _dAlpha;

        /// <summary>
        /// 转丝单位偏置量.
        /// </summary>
        private double _turnUnitOffset;

        #endregion

        #region 构造函数

        /// <summary>
        /// 带参数构造函数.
        /// </summary>
        /// <param name="logger">日志对象.</param>
        /// <param name="messageBoxService">对话框服务对象.</param>
        public Reset3D(ILogFacade logger, IMessageBoxService messageBoxService)
            : base(logger, messageBoxService)
        {
            // Only this constructor starts the design-area text as an empty string. The
            // parameterless constructor leaves it null, so there the first assignment of "" counts
            // as a change and raises a notification, but here it does not.
            _designAreaText = "";
            // Starts in state 0, the not-reset code in the list on the field.
            _state = 0;
            _isDebug = false;
        }

        /// <summary>
        /// 不带参数构造函数.
        /// </summary>
        public Reset3D()
            : base()
        {
        }

        #endregion

        #region 事件&回调定义

        /// <summary>
        /// These delegates are hidden from COM. COM clients connect through IReset3DEvents instead,
        /// and the event names below match its methods ResetAdjustment, SaveData and Cancel, so
        /// calls can be routed by name.
        /// </summary>
        [ComVisible(false)]
        public delegate void MyEventTarget();

        /// <summary>
        /// The int argument carries one of the state codes, so a cancel callback can tell an
        /// interrupted reset (-1) from a failed one (-2).
        /// </summary>
        [ComVisible(false)]
        public delegate void MyCancelEventTarget(int state);

        /// <summary>
        /// 复位闭环调整.
        /// </summary>
        public event MyEventTarget ResetAdjustment;

        /// <summary>
        /// 保存数据.
        /// </summary>
        public event MyEventTarget SaveData;

        /// <summary>
        /// 取消.
        /// </summary>
        public event MyCancelEventTarget Cancel;

        #endregion

        #region 属性定义

        /// <summary>
        /// With ClassInterfaceType.None, COM clients see only IReset3D, where State is write-only,
        /// so this getter serves .NET callers.
        /// </summary>
        public int State
        {
            get
            {
                return _state;
            }

            set
            {
                // Notification fires only on a real change. Setting State to 1 twice in a row
                // raises "State" once.
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        public string DesignAreaText
        {
            get
            {
                return _designAreaText;
            }

            set
            {
                // The string != operator compares content, so assigning an equal string raises
                // nothing, while null and "" count as different values.
                if (_designAreaText != value)
                {
                    _designAreaText = value;
                    RaisePropertyChanged("DesignAreaText");
                }
            }
        }

        public double TurnUnitOffset
        {
            get
            {
                return _turnUnitOffset;
            }

            set
            {
                // The comparison is exact floating-point equality. Assigning 0.1 twice raises one
                // notification, but NaN never equals itself, so assigning NaN raises a
                // notification on every set.
                if (_turnUnitOffset != value)
                {
                    _turnUnitOffset = value;
                    RaisePropertyChanged("TurnUnitOffset");
                }
            }
        }

        public double Dx
        {
            get
            {
                return _dx;
            }

            set
            {
                if (_dx != value)
                {
                    _dx = value;
                    RaisePropertyChanged("Dx");
                }
            }
        }

        public double Dy
        {
            get
            {
                return _dy;
            }

            set
            {
                if (_dy != value)
                {
                    _dy = value;
                    RaisePropertyChanged("Dy");
                }
            }
        }

        public double C1
        {
            get
            {
                return _c1;
            }

            set
            {
                if (_c1 != value)
                {
                    _c1 = value;
                    RaisePropertyChanged("C1");
                }
            }
        }

        public double Bx
        {
            get
            {
                return _bx;
            }

            set
            {
                if (_bx != value)
                {
                    _bx = value;
                    RaisePropertyChanged("Bx");
                }
            }
        }

        public double By
        {
            get
            {
                return _by;
            }

            set
            {
                if (_by != value)
                {
                    _by = value;
                    RaisePropertyChanged("By");
                }
            }
        }

        public double Bwx
        {
            get
            {
                return _bwx;
            }

            set
            {
                if (_bwx != value)
                {
                    _bwx = value;
                    RaisePropertyChanged("Bwx");
                }
            }
        }

        public double Bwy
        {
            get
            {
                return _bwy;
            }

            set
            {
                if (_bwy != value)
                {
                    _bwy = value;
                    RaisePropertyChanged("Bwy");
                }
            }
        }

        public string StatusText
        {
            get
            {
                return _statusText;
            }

            set
            {
                // Neither constructor sets the status text, so it starts null and the first
                // non-null assignment always raises "StatusText".
                if (_statusText != value)
                {
                    _statusText = value;
                    RaisePropertyChanged("StatusText");
                }
            }
        }

        public bool IsDebug
        {
            get
            {
                return _isDebug;
            }

            set
            {
                // The field starts false, so setting false again raises nothing. A notification
                // follows only when the value flips, either to true or back to false.
                if (_isDebug != value)
                {
                    _isDebug = value;
                    RaisePropertyChanged("IsDebug");
                }
            }
        }

        public double A1
        {
            get
            {
                return _a1;
            }

            set
            {
                if (_a1 != value)
                {
                    _a1 = value;
                    RaisePropertyChanged("A1");
                }
            }
        }

        public double A2
        {
            get
            {
                return _a2;
            }

            set
            {
                if (_a2 != value)
                {
                    _a2 = value;
                    RaisePropertyChanged("A2");
                }
            }
        }

        public double DAlpha
        {
            get
            {
                return _dAlpha;
            }

            set
            {
                if (_dAlpha != value)
                {
                    _dAlpha = value;
                    RaisePropertyChanged("DAlpha");
                }
            }
        }

        #endregion

        #region 触发事件方法

        /// <summary>
        /// 触发复位闭环校正事件.
        /// </summary>
        [ComVisible(false)]
        public void TriggerResetAdjustment()
        {
            // With no subscriber, nothing is queued and nothing is reported.
            if (ResetAdjustment != null)
            {
                // The outer try covers only the queuing of the work item. A failure there is
                // passed to OnComClientException on the caller's thread.
                try
                {
                    // 开一个线程方式来回调事件.
                    ThreadPool.QueueUserWorkItem(arg =>
                    {
                        // This block runs on a thread-pool thread. It catches handler exceptions
                        // here, because an unhandled exception on a pool thread would end the
                        // process.
                        try
                        {
                            ResetAdjustment();
                        }
                        catch (Exception ex)
                        {
                            OnComClientException(ex);
                        }
                    });
                }
                catch (Exception ex)
                {
                    OnComClientException(ex);
                }
            }
        }

        /// <summary>
        /// 保存数据.
        /// </summary>
        [ComVisible(false)]
        public void TriggerSaveData()
        {
            // Each call queues a separate work item, so two quick calls may run their handlers at
            // the same time or in either order.
            if (SaveData != null)
            {
                try
                {
                    // 开一个线程方式来回调事件.
                    ThreadPool.QueueUserWorkItem(arg =>
                    {
                        try
                        {
                            SaveData();
                        }
                        catch (Exception ex)
                        {
                            OnComClientException(ex);
                        }
                    });
                }
                catch (Exception ex)
                {
                    OnComClientException(ex);
                }
            }
        }

        /// <summary>
        /// 触发复位闭环校正取消事件.
        /// </summary>
        [ComVisible(false)]
        public void TriggerCancel()
        {
            // Follows the same pattern as the other two triggers: check for subscribers, queue the
            // handler, and route exceptions from either stage to OnComClientException.
            if (Cancel != null)
            {
                try
                {
                    // 开一个线程方式来回调事件.
                    ThreadPool.QueueUserWorkItem(arg =>
                    {
                        try
                        {
                            // _state is read when the pool thread runs, not when TriggerCancel is
                            // called. For example, if State is -1 at the trigger and is then set
                            // to -2 before the callback runs, the client receives -2.
                            Cancel(_state);
                        }
                        catch (Exception ex)
                        {
                            OnComClientException(ex);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Reached only if queuing fails, in which case the Cancel callback is never
                    // invoked.
                    OnComClientException(ex);
                }
            }
        }

        #endregion
    }
}
