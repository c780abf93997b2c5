/*
 * Answers runtime type questions and supplies small three-component arithmetic, all as static
 * methods over raw pointers. For each pointer type, IsKindOf compares a requested class id with a
 * fixed chain of ids from id-returning methods. Only when none of them matches does it defer to
 * hfx on the object seen as CJObjectBase. CollectClassIds pushes the same chain into an et
 * container with hgf and then lets hfy append more, so each pair of methods must list the same
 * ids. Some types check one id and delegate the rest to a related type's IsKindOf, and
 * HandleMessage overloads forward a message with the map level raised by one. The final group
 * reads and writes u and bp memory as three doubles at byte offsets 0, 8 and 16 for construction,
 * copying, addition, scaling, cross product, length and normalization.
 */
using System;
using System.Runtime.InteropServices;
using TordaDex.Geometry;

internal partial class Module1
{
    /// <summary>
    /// Tests classId against drd, drh, dri and cdk in that order and returns true at the first
    /// match, without calling the later id methods. The nested result bytes only carry that first
    /// match outward, so the method behaves like an or-chain. The U1 attribute makes the bool cross
    /// interop as a single byte holding 1 or 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(fz* b, UInt32 classId)
    {
      if (classId == drd())
      {
        return true;
      }
      byte result__;
      if (classId == drh())
      {
        result__ = 1;
      }
      else
      {
        byte result_;
        if (classId == dri())
        {
          result_ = 1;
        }
        else
        {
          byte result;
          if (classId == cdk())
          {
            result = 1;
          }
          else
          {
            // Reached only when none of the four listed ids matched. The pointer is reinterpreted
            // as CJObjectBase so that hfx can answer for ids this method does not list.
            result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
          }
          result_ = result;
        }
        result__ = result_;
      }
      return result__ != 0;
    }

    /// <summary>
    /// Appends the same four ids that IsKindOf(fz*) accepts, in the same order, then hands the
    /// container to hfy. Adding an id to only one of these two methods would make them disagree
    /// about this type.
    /// </summary>
    internal static unsafe void CollectClassIds(fz* b, et* rContainer)
    {
      hgf(rContainer, drd());
      hgf(rContainer, drh());
      hgf(rContainer, dri());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// ga accepts drh, dri and cdk, which is fz's chain without its leading drd. Example: a classId
    /// equal to dri() fails the first test and returns true at the second, so cdk and hfx are never
    /// called.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(ga* b, UInt32 classId)
    {
      if (classId == drh())
      {
        return true;
      }
      byte result_;
      if (classId == dri())
      {
        result_ = 1;
      }
      else
      {
        byte result;
        if (classId == cdk())
        {
          result = 1;
        }
        else
        {
          result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
        }
        result_ = result;
      }
      return result_ != 0;
    }

    /// <summary>
    /// Mirrors IsKindOf(ga*): the three ids first, then hfy.
    /// </summary>
    internal static unsafe void CollectClassIds(ga* b, et* rContainer)
    {
      hgf(rContainer, drh());
      hgf(rContainer, dri());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// gb keeps only dri and cdk from that chain; hfx decides any other id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gb* b, UInt32 classId)
    {
      if (classId == dri())
      {
        return true;
      }
      byte result;
      if (classId == cdk())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    internal static unsafe void CollectClassIds(gb* b, et* rContainer)
    {
      hgf(rContainer, dri());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// gc starts a separate chain of crr, drj, dqn and cdk. gd below accepts the same ids without
    /// crr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gc* b, UInt32 classId)
    {
      if (classId == crr())
      {
        return true;
      }
      byte result__;
      if (classId == drj())
      {
        result__ = 1;
      }
      else
      {
        byte result_;
        if (classId == dqn())
        {
          result_ = 1;
        }
        else
        {
          byte result;
          if (classId == cdk())
          {
            result = 1;
          }
          else
          {
            result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
          }
          result_ = result;
        }
        result__ = result_;
      }
      return result__ != 0;
    }

    /// <summary>
    /// Lists gc's four ids in the order its IsKindOf tests them, before hfy.
    /// </summary>
    internal static unsafe void CollectClassIds(gc* b, et* rContainer)
    {
      hgf(rContainer, crr());
      hgf(rContainer, drj());
      hgf(rContainer, dqn());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Checks drj, then dqn, then cdk. Only after all three fail does the answer come from hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gd* b, UInt32 classId)
    {
      if (classId == drj())
      {
        return true;
      }
      byte result_;
      if (classId == dqn())
      {
        result_ = 1;
      }
      else
      {
        byte result;
        if (classId == cdk())
        {
          result = 1;
        }
        else
        {
          result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
        }
        result_ = result;
      }
      return result_ != 0;
    }

    internal static unsafe void CollectClassIds(gd* b, et* rContainer)
    {
      hgf(rContainer, drj());
      hgf(rContainer, dqn());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Returns drn(), which is the first id IsKindOf(ge*) accepts and the first id
    /// CollectClassIds(ge*) adds. The pointer is not read.
    /// </summary>
    internal static unsafe UInt32 GetClassId(ge* b)
    {
      return drn();
    }

    /// <summary>
    /// Checks only drn here. Every other id, dro through cdk and then hfx, is answered by
    /// IsKindOf(gf*) on the same pointer reinterpreted as gf*.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(ge* b, UInt32 classId)
    {
      if (classId == drn())
      {
        return true;
      }
      return IsKindOf((gf*)b, classId);
    }

    /// <summary>
    /// Spells out all five ids instead of calling CollectClassIds(gf*). This list must therefore be
    /// kept in step with gf's chain by hand.
    /// </summary>
    internal static unsafe void CollectClassIds(ge* b, et* rContainer)
    {
      hgf(rContainer, drn());
      hgf(rContainer, dro());
      hgf(rContainer, drp());
      hgf(rContainer, drq());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// GetClassId for gf, gg and gh each returns the first id of that type's own IsKindOf chain:
    /// dro, drp and drq respectively.
    /// </summary>
    internal static unsafe UInt32 GetClassId(gf* b)
    {
      return dro();
    }

    /// <summary>
    /// gf accepts dro, drp, drq and cdk before hfx. This is also the tail that IsKindOf(ge*) relies
    /// on.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gf* b, UInt32 classId)
    {
      if (classId == dro())
      {
        return true;
      }
      byte result__;
      if (classId == drp())
      {
        result__ = 1;
      }
      else
      {
        byte result_;
        if (classId == drq())
        {
          result_ = 1;
        }
        else
        {
          byte result;
          if (classId == cdk())
          {
            result = 1;
          }
          else
          {
            result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
          }
          result_ = result;
        }
        result__ = result_;
      }
      return result__ != 0;
    }

    /// <summary>
    /// Same ids and order as IsKindOf(gf*), followed by hfy.
    /// </summary>
    internal static unsafe void CollectClassIds(gf* b, et* rContainer)
    {
      hgf(rContainer, dro());
      hgf(rContainer, drp());
      hgf(rContainer, drq());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    internal static unsafe UInt32 GetClassId(gg* b)
    {
      return drp();
    }

    /// <summary>
    /// gg drops dro from gf's chain and tests drp, drq and cdk.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gg* b, UInt32 classId)
    {
      if (classId == drp())
      {
        return true;
      }
      byte result_;
      if (classId == drq())
      {
        result_ = 1;
      }
      else
      {
        byte result;
        if (classId == cdk())
        {
          result = 1;
        }
        else
        {
          result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
        }
        result_ = result;
      }
      return result_ != 0;
    }

    internal static unsafe void CollectClassIds(gg* b, et* rContainer)
    {
      hgf(rContainer, drp());
      hgf(rContainer, drq());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    internal static unsafe UInt32 GetClassId(gh* b)
    {
      return drq();
    }

    /// <summary>
    /// gh tests only drq and cdk. Example: classId equal to drp() matches neither, so hfx decides.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gh* b, UInt32 classId)
    {
      if (classId == drq())
      {
        return true;
      }
      byte result;
      if (classId == cdk())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    internal static unsafe void CollectClassIds(gh* b, et* rContainer)
    {
      hgf(rContainer, drq());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Follows the same pattern as ge: csq is checked here and everything else is delegated to
    /// IsKindOf(gj*).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gi* b, UInt32 classId)
    {
      if (classId == csq())
      {
        return true;
      }
      return IsKindOf((gj*)b, classId);
    }

    /// <summary>
    /// Repeats gj's ids after csq by hand. The list must match what the delegated IsKindOf accepts.
    /// </summary>
    internal static unsafe void CollectClassIds(gi* b, et* rContainer)
    {
      hgf(rContainer, csq());
      hgf(rContainer, drr());
      hgf(rContainer, drv());
      hgf(rContainer, drw());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// gj accepts drr, drv, drw and cdk in that order before falling back to hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gj* b, UInt32 classId)
    {
      if (classId == drr())
      {
        return true;
      }
      byte result__;
      if (classId == drv())
      {
        result__ = 1;
      }
      else
      {
        byte result_;
        if (classId == drw())
        {
          result_ = 1;
        }
        else
        {
          byte result;
          if (classId == cdk())
          {
            result = 1;
          }
          else
          {
            result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
          }
          result_ = result;
        }
        result__ = result_;
      }
      return result__ != 0;
    }

    internal static unsafe void CollectClassIds(gj* b, et* rContainer)
    {
      hgf(rContainer, drr());
      hgf(rContainer, drv());
      hgf(rContainer, drw());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// gk is gj's chain without drr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gk* b, UInt32 classId)
    {
      if (classId == drv())
      {
        return true;
      }
      byte result_;
      if (classId == drw())
      {
        result_ = 1;
      }
      else
      {
        byte result;
        if (classId == cdk())
        {
          result = 1;
        }
        else
        {
          result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
        }
        result_ = result;
      }
      return result_ != 0;
    }

    internal static unsafe void CollectClassIds(gk* b, et* rContainer)
    {
      hgf(rContainer, drv());
      hgf(rContainer, drw());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// gl keeps drw and cdk; any other id goes to hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gl* b, UInt32 classId)
    {
      if (classId == drw())
      {
        return true;
      }
      byte result;
      if (classId == cdk())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    internal static unsafe void CollectClassIds(gl* b, et* rContainer)
    {
      hgf(rContainer, drw());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// gm tests ctj, drx, dsb and cdk. gn and et below accept successively shorter tails of this
    /// chain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gm* b, UInt32 classId)
    {
      if (classId == ctj())
      {
        return true;
      }
      byte result__;
      if (classId == drx())
      {
        result__ = 1;
      }
      else
      {
        byte result_;
        if (classId == dsb())
        {
          result_ = 1;
        }
        else
        {
          byte result;
          if (classId == cdk())
          {
            result = 1;
          }
          else
          {
            result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
          }
          result_ = result;
        }
        result__ = result_;
      }
      return result__ != 0;
    }

    internal static unsafe void CollectClassIds(gm* b, et* rContainer)
    {
      hgf(rContainer, ctj());
      hgf(rContainer, drx());
      hgf(rContainer, dsb());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Tests drx, dsb and cdk, so a classId equal to ctj() is left to hfx here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gn* b, UInt32 classId)
    {
      if (classId == drx())
      {
        return true;
      }
      byte result_;
      if (classId == dsb())
      {
        result_ = 1;
      }
      else
      {
        byte result;
        if (classId == cdk())
        {
          result = 1;
        }
        else
        {
          result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
        }
        result_ = result;
      }
      return result_ != 0;
    }

    internal static unsafe void CollectClassIds(gn* b, et* rContainer)
    {
      hgf(rContainer, drx());
      hgf(rContainer, dsb());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// et is both a type tested here and the container type that every CollectClassIds fills. This
    /// overload accepts dsb and cdk.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(et* b, UInt32 classId)
    {
      if (classId == dsb())
      {
        return true;
      }
      byte result;
      if (classId == cdk())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    /// <summary>
    /// Collects et's own ids into a separate et. hgf writes only to rContainer, and b is passed to
    /// hfy together with it.
    /// </summary>
    internal static unsafe void CollectClassIds(et* b, et* rContainer)
    {
      hgf(rContainer, dsb());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Checks ctz, then reuses IsKindOf(gp*) for dsc, dsg, dsh, cdk and hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(go* b, UInt32 classId)
    {
      if (classId == ctz())
      {
        return true;
      }
      return IsKindOf((gp*)b, classId);
    }

    /// <summary>
    /// Lists ctz followed by gp's four ids by hand, matching what the delegated check accepts.
    /// </summary>
    internal static unsafe void CollectClassIds(go* b, et* rContainer)
    {
      hgf(rContainer, ctz());
      hgf(rContainer, dsc());
      hgf(rContainer, dsg());
      hgf(rContainer, dsh());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Passes the message to hfb with the object viewed as CJObject and uMsgMapLevel raised by one,
    /// so a level of 0 arrives as 1. The result of hfb is returned unchanged.
    /// </summary>
    internal static unsafe int HandleMessage(go* b, CJObjectBase* rMsg, UInt32 uMsgMapLevel)
    {
      return hfb((CJObject*)b, rMsg, uMsgMapLevel + 1u);
    }

    /// <summary>
    /// gp tests dsc, dsg, dsh and cdk. It is also the delegate target of IsKindOf(go*).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gp* b, UInt32 classId)
    {
      if (classId == dsc())
      {
        return true;
      }
      byte result__;
      if (classId == dsg())
      {
        result__ = 1;
      }
      else
      {
        byte result_;
        if (classId == dsh())
        {
          result_ = 1;
        }
        else
        {
          byte result;
          if (classId == cdk())
          {
            result = 1;
          }
          else
          {
            result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
          }
          result_ = result;
        }
        result__ = result_;
      }
      return result__ != 0;
    }

    internal static unsafe void CollectClassIds(gp* b, et* rContainer)
    {
      hgf(rContainer, dsc());
      hgf(rContainer, dsg());
      hgf(rContainer, dsh());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// gq is gp's chain without dsc.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gq* b, UInt32 classId)
    {
      if (classId == dsg())
      {
        return true;
      }
      byte result_;
      if (classId == dsh())
      {
        result_ = 1;
      }
      else
      {
        byte result;
        if (classId == cdk())
        {
          result = 1;
        }
        else
        {
          result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
        }
        result_ = result;
      }
      return result_ != 0;
    }

    internal static unsafe void CollectClassIds(gq* b, et* rContainer)
    {
      hgf(rContainer, dsg());
      hgf(rContainer, dsh());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// gr keeps only dsh and cdk before hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(gr* b, UInt32 classId)
    {
      if (classId == dsh())
      {
        return true;
      }
      byte result;
      if (classId == cdk())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    internal static unsafe void CollectClassIds(gr* b, et* rContainer)
    {
      hgf(rContainer, dsh());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Checks cut, then delegates to IsKindOf(hh*) for dsi, dsm, dsn, cdk and hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hg* b, UInt32 classId)
    {
      if (classId == cut())
      {
        return true;
      }
      return IsKindOf((hh*)b, classId);
    }

    /// <summary>
    /// Lists cut followed by hh's ids by hand, in the delegated order.
    /// </summary>
    internal static unsafe void CollectClassIds(hg* b, et* rContainer)
    {
      hgf(rContainer, cut());
      hgf(rContainer, dsi());
      hgf(rContainer, dsm());
      hgf(rContainer, dsn());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// hh tests dsi, dsm, dsn and cdk, then hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hh* b, UInt32 classId)
    {
      if (classId == dsi())
      {
        return true;
      }
      byte result__;
      if (classId == dsm())
      {
        result__ = 1;
      }
      else
      {
        byte result_;
        if (classId == dsn())
        {
          result_ = 1;
        }
        else
        {
          byte result;
          if (classId == cdk())
          {
            result = 1;
          }
          else
          {
            result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
          }
          result_ = result;
        }
        result__ = result_;
      }
      return result__ != 0;
    }

    internal static unsafe void CollectClassIds(hh* b, et* rContainer)
    {
      hgf(rContainer, dsi());
      hgf(rContainer, dsm());
      hgf(rContainer, dsn());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// hi is hh's chain without dsi.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hi* b, UInt32 classId)
    {
      if (classId == dsm())
      {
        return true;
      }
      byte result_;
      if (classId == dsn())
      {
        result_ = 1;
      }
      else
      {
        byte result;
        if (classId == cdk())
        {
          result = 1;
        }
        else
        {
          result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
        }
        result_ = result;
      }
      return result_ != 0;
    }

    internal static unsafe void CollectClassIds(hi* b, et* rContainer)
    {
      hgf(rContainer, dsm());
      hgf(rContainer, dsn());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// hj keeps dsn and cdk.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hj* b, UInt32 classId)
    {
      if (classId == dsn())
      {
        return true;
      }
      byte result;
      if (classId == cdk())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    internal static unsafe void CollectClassIds(hj* b, et* rContainer)
    {
      hgf(rContainer, dsn());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// hk's chain has no cdk. It accepts cvm and dso and otherwise asks hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hk* b, UInt32 classId)
    {
      if (classId == cvm())
      {
        return true;
      }
      byte result;
      if (classId == dso())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    /// <summary>
    /// Adds only cvm and dso, which matches the two ids IsKindOf(hk*) tests.
    /// </summary>
    internal static unsafe void CollectClassIds(hk* b, et* rContainer)
    {
      hgf(rContainer, cvm());
      hgf(rContainer, dso());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Unlike the go, ho and hs overloads, this one passes the object as CJObjectBase to hge. It
    /// still raises the level by one and returns hge's int result unchanged.
    /// </summary>
    internal static unsafe int HandleMessage(hk* b, CJObjectBase* rMsg, UInt32 uMsgMapLevel)
    {
      return hge((CJObjectBase*)b, rMsg, uMsgMapLevel + 1u);
    }

    /// <summary>
    /// Single-id check: dso, otherwise hfx's answer is returned directly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hl* b, UInt32 classId)
    {
      if (classId == dso())
      {
        return true;
      }
      return hfx((CJObjectBase*)b, classId);
    }

    internal static unsafe void CollectClassIds(hl* b, et* rContainer)
    {
      hgf(rContainer, dso());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// hm accepts cwa and dss. Like hk, it has no cdk in its chain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hm* b, UInt32 classId)
    {
      if (classId == cwa())
      {
        return true;
      }
      byte result;
      if (classId == dss())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    internal static unsafe void CollectClassIds(hm* b, et* rContainer)
    {
      hgf(rContainer, cwa());
      hgf(rContainer, dss());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Uses the same hge forwarding as HandleMessage(hk*), with the level raised by one.
    /// </summary>
    internal static unsafe int HandleMessage(hm* b, CJObjectBase* rMsg, UInt32 uMsgMapLevel)
    {
      return hge((CJObjectBase*)b, rMsg, uMsgMapLevel + 1u);
    }

    /// <summary>
    /// hn tests dss and otherwise returns hfx's answer directly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hn* b, UInt32 classId)
    {
      if (classId == dss())
      {
        return true;
      }
      return hfx((CJObjectBase*)b, classId);
    }

    internal static unsafe void CollectClassIds(hn* b, et* rContainer)
    {
      hgf(rContainer, dss());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Checks cwo, then delegates to IsKindOf(hp*) for dsw, dta, dtb, cdk and hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(ho* b, UInt32 classId)
    {
      if (classId == cwo())
      {
        return true;
      }
      return IsKindOf((hp*)b, classId);
    }

    /// <summary>
    /// Lists cwo followed by hp's ids by hand.
    /// </summary>
    internal static unsafe void CollectClassIds(ho* b, et* rContainer)
    {
      hgf(rContainer, cwo());
      hgf(rContainer, dsw());
      hgf(rContainer, dta());
      hgf(rContainer, dtb());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Forwards to hfb as CJObject at uMsgMapLevel + 1, like HandleMessage(go*).
    /// </summary>
    internal static unsafe int HandleMessage(ho* b, CJObjectBase* rMsg, UInt32 uMsgMapLevel)
    {
      return hfb((CJObject*)b, rMsg, uMsgMapLevel + 1u);
    }

    /// <summary>
    /// hp tests dsw, dta, dtb and cdk before hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hp* b, UInt32 classId)
    {
      if (classId == dsw())
      {
        return true;
      }
      byte result__;
      if (classId == dta())
      {
        result__ = 1;
      }
      else
      {
        byte result_;
        if (classId == dtb())
        {
          result_ = 1;
        }
        else
        {
          byte result;
          if (classId == cdk())
          {
            result = 1;
          }
          else
          {
            result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
          }
          result_ = result;
        }
        result__ = result_;
      }
      return result__ != 0;
    }

    internal static unsafe void CollectClassIds(hp* b, et* rContainer)
    {
      hgf(rContainer, dsw());
      hgf(rContainer, dta());
      hgf(rContainer, dtb());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// hq is hp's chain without dsw.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hq* b, UInt32 classId)
    {
      if (classId == dta())
      {
        return true;
      }
      byte result_;
      if (classId == dtb())
      {
        result_ = 1;
      }
      else
      {
        byte result;
        if (classId == cdk())
        {
          result = 1;
        }
        else
        {
          result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
        }
        result_ = result;
      }
      return result_ != 0;
    }

    internal static unsafe void CollectClassIds(hq* b, et* rContainer)
    {
      hgf(rContainer, dta());
      hgf(rContainer, dtb());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// hr keeps dtb and cdk.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hr* b, UInt32 classId)
    {
      if (classId == dtb())
      {
        return true;
      }
      byte result;
      if (classId == cdk())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    internal static unsafe void CollectClassIds(hr* b, et* rContainer)
    {
      hgf(rContainer, dtb());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Checks cxi, then delegates to IsKindOf(ht*) for dtc, dtg, dth, cdk and hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hs* b, UInt32 classId)
    {
      if (classId == cxi())
      {
        return true;
      }
      return IsKindOf((ht*)b, classId);
    }

    /// <summary>
    /// Lists cxi followed by ht's ids by hand, in the delegated order.
    /// </summary>
    internal static unsafe void CollectClassIds(hs* b, et* rContainer)
    {
      hgf(rContainer, cxi());
      hgf(rContainer, dtc());
      hgf(rContainer, dtg());
      hgf(rContainer, dth());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Forwards to hfb as CJObject with the map level raised by one.
    /// </summary>
    internal static unsafe int HandleMessage(hs* b, CJObjectBase* rMsg, UInt32 uMsgMapLevel)
    {
      return hfb((CJObject*)b, rMsg, uMsgMapLevel + 1u);
    }

    /// <summary>
    /// ht tests dtc, dtg, dth and cdk before hfx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(ht* b, UInt32 classId)
    {
      if (classId == dtc())
      {
        return true;
      }
      byte result__;
      if (classId == dtg())
      {
        result__ = 1;
      }
      else
      {
        byte result_;
        if (classId == dth())
        {
          result_ = 1;
        }
        else
        {
          byte result;
          if (classId == cdk())
          {
            result = 1;
          }
          else
          {
            result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
          }
          result_ = result;
        }
        result__ = result_;
      }
      return result__ != 0;
    }

    internal static unsafe void CollectClassIds(ht* b, et* rContainer)
    {
      hgf(rContainer, dtc());
      hgf(rContainer, dtg());
      hgf(rContainer, dth());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// hu is ht's chain without dtc.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hu* b, UInt32 classId)
    {
      if (classId == dtg())
      {
        return true;
      }
      byte result_;
      if (classId == dth())
      {
        result_ = 1;
      }
      else
      {
        byte result;
        if (classId == cdk())
        {
          result = 1;
        }
        else
        {
          result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
        }
        result_ = result;
      }
      return result_ != 0;
    }

    internal static unsafe void CollectClassIds(hu* b, et* rContainer)
    {
      hgf(rContainer, dtg());
      hgf(rContainer, dth());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// hv keeps dth and cdk, which is the shortest tail of the ht chain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKindOf(hv* b, UInt32 classId)
    {
      if (classId == dth())
      {
        return true;
      }
      byte result;
      if (classId == cdk())
      {
        result = 1;
      }
      else
      {
        result = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
      }
      return result != 0;
    }

    internal static unsafe void CollectClassIds(hv* b, et* rContainer)
    {
      hgf(rContainer, dth());
      hgf(rContainer, cdk());
      hfy((CJObjectBase*)b, rContainer);
    }

    /// <summary>
    /// Zeroes the doubles at offsets 0, 8 and 16. It returns b so the call can be used as an
    /// expression.
    /// </summary>
    internal static unsafe u* Construct(u* b)
    {
      *(double*)(byte*)b = 0;
      *(double*)((byte*)b + 8) = 0;
      *(double*)((byte*)b + 16) = 0;
      return b;
    }

    /// <summary>
    /// Empty: the three doubles in a u are released with no further work.
    /// </summary>
    internal static unsafe void Destruct(u* b)
    {
    }

    /// <summary>
    /// Copies the three doubles of a bp into the u one component at a time. V must point to at
    /// least 24 readable bytes.
    /// </summary>
    internal static unsafe u* Construct(u* b, bp* V)
    {
      *(double*)(byte*)b = *(double*)(byte*)V;
      *(double*)((byte*)b + 8) = *(double*)((byte*)V + 8);
      *(double*)((byte*)b + 16) = *(double*)((byte*)V + 16);
      return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe u* Construct(u* b, u* V)
    {
      *(double*)(byte*)b = *(double*)(byte*)V;
      *(double*)((byte*)b + 8) = *(double*)((byte*)V + 8);
      *(double*)((byte*)b + 16) = *(double*)((byte*)V + 16);
      return b;
    }

    /// <summary>
    /// Treats pt as the start of three consecutive doubles, pt[0], pt[1] and pt[2]. A pointer to a
    /// single double would be read past its end.
    /// </summary>
    internal static unsafe u* Construct(u* b, double* pt)
    {
      *(double*)(byte*)b = *(double*)(byte*)pt;
      *(double*)((byte*)b + 8) = *(double*)((byte*)pt + 8);
      *(double*)((byte*)b + 16) = *(double*)((byte*)pt + 16);
      return b;
    }

    /// <summary>
    /// Each argument is dereferenced once into its own component. Example: values 1, 2 and 3 give 1
    /// at offset 0, 2 at offset 8 and 3 at offset 16, overwriting the zeroes stored just before.
    /// </summary>
    internal static unsafe u* Construct(u* b, double* tx, double* ty, double* tz)
    {
      *(double*)(byte*)b = 0;
      *(double*)((byte*)b + 8) = 0;
      *(double*)((byte*)b + 16) = 0;
      *(double*)(byte*)b = *(double*)(byte*)tx;
      *(double*)((byte*)b + 8) = *(double*)(byte*)ty;
      *(double*)((byte*)b + 16) = *(double*)(byte*)tz;
      return b;
    }

    /// <summary>
    /// Stores V1 cross V2 in b using x = y1*z2 - z1*y2, y = z1*x2 - x1*z2 and z = x1*y2 - y1*x2.
    /// Example: V1 (1,0,0) and V2 (0,1,0) give (0,0,1); swapping the inputs gives (0,0,-1).
    /// </summary>
    internal static unsafe u* CrossProduct(u* b, u* V1, u* V2)
    {
      // All three components are computed into locals before b is written. So b may be the same
      // memory as V1 or V2 and still receive the product of the original inputs.
      double x, y;
      double z = *(double*)(byte*)V1 * *(double*)((byte*)V2 + 8) - *(double*)((byte*)V1 + 8) * *(double*)((byte*)V2 + 0);
      y = *(double*)((byte*)V1 + 16) * *(double*)((byte*)V2 + 0) - *(double*)((byte*)V2 + 16) * *(double*)((byte*)V1 + 0);
      x = *(double*)((byte*)V1 + 8) * *(double*)((byte*)V2 + 16) - *(double*)((byte*)V1 + 16) * *(double*)((byte*)V2 + 8);
      *(double*)(byte*)b = 0;
      *(double*)((byte*)b + 8) = 0;
      *(double*)((byte*)b + 16) = 0;
      *(double*)(byte*)b = x;
      *(double*)((byte*)b + 8) = y;
      *(double*)((byte*)b + 16) = z;
      return b;
    }

    /// <summary>
    /// Empty: a bp needs no cleanup here.
    /// </summary>
    internal static unsafe void Destruct(bp* b)
    {
    }

    /// <summary>
    /// Copies V into b unless both pointers hold the same address, which makes self-assignment a
    /// no-op. Returns b for chaining.
    /// </summary>
    internal static unsafe bp* Assign(bp* b, bp* V)
    {
      if ((nint)b != (nint)V)
      {
        *(double*)(byte*)b = *(double*)(byte*)V;
        *(double*)((byte*)b + 8) = *(double*)((byte*)V + 8);
        *(double*)((byte*)b + 16) = *(double*)((byte*)V + 16);
      }
      return b;
    }

    /// <summary>
    /// Writes the component sums of b and V into the caller-supplied result and returns result.
    /// Example: (1,2,3) plus (4,5,6) gives (5,7,9).
    /// </summary>
    internal static unsafe bp* Add(bp* b, bp* result, bp* V)
    {
      *(double*)(byte*)result = 0;
      *(double*)((byte*)result + 8) = 0;
      *(double*)((byte*)result + 16) = 0;
      *(double*)(byte*)result = *(double*)(byte*)V + *(double*)(byte*)b;
      *(double*)((byte*)result + 8) = *(double*)((byte*)V + 8) + *(double*)((byte*)b + 8);
      *(double*)((byte*)result + 16) = *(double*)((byte*)V + 16) + *(double*)((byte*)b + 16);
      return result;
    }

    /// <summary>
    /// Scales each component of b by *tVal into result. Example: b (1,-2,0.5) with tVal 2 gives
    /// (2,-4,1), and a tVal of 0 gives all zeros.
    /// </summary>
    internal static unsafe bp* Multiply(bp* b, bp* result, double* tVal)
    {
      *(double*)(byte*)result = 0;
      *(double*)((byte*)result + 8) = 0;
      *(double*)((byte*)result + 16) = 0;
      *(double*)(byte*)result = *tVal * *(double*)(byte*)b;
      *(double*)((byte*)result + 8) = *(double*)((byte*)b + 8) * *tVal;
      *(double*)((byte*)result + 16) = *(double*)((byte*)b + 16) * *tVal;
      return result;
    }

    /// <summary>
    /// Returns the Euclidean length sqrt(x*x + y*y + z*z); the added 0 does not change the sum.
    /// Example: (3,4,0) gives sqrt(25) = 5. Very large components can overflow the squares to
    /// infinity before the root is taken.
    /// </summary>
    internal static unsafe double Length(bp* b)
    {
      double squaredLength, z, y;
      double x = *(double*)(byte*)b;
      y = *(double*)((byte*)b + 8);
      z = *(double*)((byte*)b + 16);
      squaredLength = x * x + 0 + y * y + z * z;
      return Math.Sqrt(squaredLength);
    }

    /// <summary>
    /// Divides b in place by its own length, computed as in Length. Example: (3,4,0) becomes
    /// (0.6,0.8,0).
    /// </summary>
    internal static unsafe void Normalize(bp* b)
    {
      double length, squaredLength, z, y;
      double x = *(double*)(byte*)b;
      y = *(double*)((byte*)b + 8);
      z = *(double*)((byte*)b + 16);
      squaredLength = x * x + 0 + y * y + z * z;
      length = Math.Sqrt(squaredLength);
      // Vectors shorter than 1e-14, including the zero vector, are left unchanged instead of being
      // divided by a near-zero length. Because the test is negated, a NaN length still takes the
      // division branch.
      if (!(length < 1E-14))
      {
        *(double*)(byte*)b = *(double*)(byte*)b / length;
        *(double*)((byte*)b + 8) = *(double*)((byte*)b + 8) / length;
        *(double*)((byte*)b + 16) = *(double*)((byte*)b + 16) / length;
      }
    }
}
