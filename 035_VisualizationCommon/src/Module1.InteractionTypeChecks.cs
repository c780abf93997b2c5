/*
 * Static helpers that work on raw native object memory through pointers. A few treat structs as
 * packed doubles: a three-component approximate equality, initializers and copies for a two-double
 * struct, and element pointers into another two-double struct. Most of the code is run-time type
 * identification. Each is-a check compares a class id with ids returned by parameterless
 * functions, often hands off to the next check in a chain, and ends in hfx. Each matching list
 * method appends the same ids with hgf and then calls hfy. Message handlers forward one map level
 * deeper, and a few helpers copy, test and pass on an int handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TordaDex.Geometry;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cym(hw* self, hw* other)
	{
		// Both structs are read as arrays of doubles, and only the first three are compared, so
		// any later fields never affect the result.
		double* lhs = (double*)self;
		double* rhs = (double*)other;
		int k;
		k = 0;
		do
		{
			// The tolerance is absolute, not relative. For example, 1.0 and 1.0 + 1e-15 match, but
			// 1000.0 and 1000.0 + 1e-12 do not, even though their relative gap is smaller. A NaN
			// difference makes this test false, so it does not produce a mismatch.
			if (Math.Abs(lhs[k] - rhs[k]) > 1E-14)
			{
				// Exits on the first component outside the tolerance, so later components are not
				// examined.
				return false;
			}
			k = k + 1;
		}
		while (k < 3);
		return true;
	}

	/// <summary>
	/// Default initializer: zeroes both doubles and returns the same pointer, so the call can be
	/// used as an expression.
	/// </summary>
	internal static unsafe eu* cyn(eu* self)
	{
		*(double*)self = 0.0;
		*((double*)self + 1) = 0.0;
		return self;
	}

	internal static unsafe void cyo(eu* self)
	{
	}

	/// <summary>
	/// Copies the first two doubles of other into self, element by element. Other must point to at
	/// least two readable doubles.
	/// </summary>
	internal static unsafe eu* cyn(eu* self, hx* other)
	{
		*(double*)self = *(double*)other;
		*((double*)self + 1) = *((double*)other + 1);
		return self;
	}

	/// <summary>
	/// Copy assignment between two eu values. When self equals other this is harmless, because each
	/// element is read before it is written.
	/// </summary>
	[SpecialName]
	internal static unsafe eu* cyn(eu* self, eu* other)
	{
		*(double*)self = *(double*)other;
		*((double*)self + 1) = *((double*)other + 1);
		return self;
	}

	/// <summary>
	/// Initializes from a plain array; pt must point to at least two readable doubles.
	/// </summary>
	internal static unsafe eu* cyn(eu* self, double* pt)
	{
		*(double*)self = *pt;
		*((double*)self + 1) = *(pt + 1);
		return self;
	}

	/// <summary>
	/// Builds the struct from two separate values, the first from tx and the second from ty. Both
	/// pointers are dereferenced, so neither may be null.
	/// </summary>
	internal static unsafe eu* cyn(eu* self, double* tx, double* ty)
	{
		*(double*)self = 0.0;
		*((double*)self + 1) = 0.0;
		*(double*)self = *tx;
		*((double*)self + 1) = *ty;
		return self;
	}

	/// <summary>
	/// Returns a pointer to double i with no range check. Given the two-double copies on hx, only i
	/// of 0 or 1 stays inside the struct. Callers can write through the pointer to set a component
	/// in place.
	/// </summary>
	internal static unsafe double* cyp(hx* self, int i)
	{
		return (double*)self + i;
	}

	/// <summary>
	/// Uses the same pointer arithmetic as cyp, so the two give identical results for the same i.
	/// </summary>
	internal static unsafe double* hjp(hx* self, int i)
	{
		return (double*)self + i;
	}

	internal static unsafe hx* cyq(hx* self, hx* other)
	{
		// Skips the copy on self-assignment. Returning self allows chained assignment such as a =
		// b = c.
		if (self != other)
		{
			*(double*)self = *(double*)other;
			*((double*)self + 1) = *((double*)other + 1);
		}
		return self;
	}

	/// <summary>
	/// Top of a four-level chain: accepts cyr, then defers to czd, which tries dtp, dtt, dtu and
	/// cdk before asking hfx. For example, an id equal to dtu() fails the cyr test, fails dtp and
	/// dtt in czd, then matches dtu and returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cyv(hy* self, uint classId)
	{
		if (classId == cyr())
		{
			return true;
		}
		return czd((hz*)self, classId);
	}

	/// <summary>
	/// Lists every id cyv accepts, in the same order, then passes the container to hfy. Adding a
	/// type to the chain needs a matching hgf call here, or the check and the list disagree.
	/// </summary>
	internal static unsafe void cyy(hy* self, et* rContainer)
	{
		hgf(rContainer, cyr());
		hgf(rContainer, dtp());
		hgf(rContainer, dtt());
		hgf(rContainer, dtu());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Raises the map level by one before forwarding to hfb; a caller starting at level 0 reaches
	/// hfb with 1.
	/// </summary>
	internal static unsafe int czb(hy* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hfb((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Tests dtp, dtt, dtu and cdk in that order and calls hfx only if none match; the nested flags
	/// just carry the outcome to result. Cyv reaches this through a cast to hz, so changes here
	/// also change what cyv accepts.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool czd(hz* self, uint classId)
	{
		bool flag;
		bool flag2;
		bool result;
		if (classId == dtp())
		{
			result = true;
		}
		else
		{
			if (classId == dtt())
			{
				flag2 = true;
			}
			else
			{
				if (classId == dtu())
				{
					flag = true;
				}
				else
				{
					flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
				}
				flag2 = flag;
			}
			result = flag2;
		}
		return result;
	}

	/// <summary>
	/// Mirrors czd: the same four ids in the same order, ahead of the hfy call.
	/// </summary>
	internal static unsafe void cze(hz* self, et* rContainer)
	{
		hgf(rContainer, dtp());
		hgf(rContainer, dtt());
		hgf(rContainer, dtu());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Next link down the dtp chain: czd's tests without dtp, so dtt, dtu, cdk, then hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool czg(ia* self, uint classId)
	{
		bool flag;
		bool result;
		if (classId == dtt())
		{
			result = true;
		}
		else
		{
			if (classId == dtu())
			{
				flag = true;
			}
			else
			{
				flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// Same id set and order as czg.
	/// </summary>
	internal static unsafe void czh(ia* self, et* rContainer)
	{
		hgf(rContainer, dtt());
		hgf(rContainer, dtu());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Last link of this chain: dtu, then cdk, then hfx. Because || stops early, hfx runs only when
	/// neither id matches.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool czj(ib* self, uint classId)
	{
		bool result;
		if (classId == dtu())
		{
			result = true;
		}
		else
		{
			result = classId == cdk() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void czk(ib* self, et* rContainer)
	{
		hgf(rContainer, dtu());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// A two-level family with no delegation: czl or dqo match directly, and otherwise hfx decides.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool czp(ic* self, uint classId)
	{
		bool result;
		if (classId == czl())
		{
			result = true;
		}
		else
		{
			result = classId == dqo() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	/// <summary>
	/// Same two ids as czp, in the same order.
	/// </summary>
	internal static unsafe void czs(ic* self, et* rContainer)
	{
		hgf(rContainer, czl());
		hgf(rContainer, dqo());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Same shape as cyv for another family: czv here, then dah covers dtv, dtz, dua and cdk.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool czz(ih* self, uint classId)
	{
		bool flag;
		bool result;
		if (classId == czv())
		{
			result = true;
		}
		else
		{
			flag = dah((ii*)self, classId);
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// Five ids, czv plus everything dah accepts, in dah's order, then hfy.
	/// </summary>
	internal static unsafe void dac(ih* self, et* rContainer)
	{
		hgf(rContainer, czv());
		hgf(rContainer, dtv());
		hgf(rContainer, dtz());
		hgf(rContainer, dua());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Same forwarding as czb: level plus one, handed to hfb.
	/// </summary>
	internal static unsafe int daf(ih* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hfb((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Tests dtv, dtz, dua and cdk in order, then falls back to hfx; czz relies on this for
	/// everything except czv.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dah(ii* self, uint classId)
	{
		bool flag;
		bool flag2;
		bool result;
		if (classId == dtv())
		{
			result = true;
		}
		else
		{
			if (classId == dtz())
			{
				flag2 = true;
			}
			else
			{
				if (classId == dua())
				{
					flag = true;
				}
				else
				{
					flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
				}
				flag2 = flag;
			}
			result = flag2;
		}
		return result;
	}

	internal static unsafe void dai(ii* self, et* rContainer)
	{
		hgf(rContainer, dtv());
		hgf(rContainer, dtz());
		hgf(rContainer, dua());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Dah's tests without dtv: dtz, dua, cdk, then hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dak(ij* self, uint classId)
	{
		bool flag;
		bool result;
		if (classId == dtz())
		{
			result = true;
		}
		else
		{
			if (classId == dua())
			{
				flag = true;
			}
			else
			{
				flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
			}
			result = flag;
		}
		return result;
	}

	internal static unsafe void dal(ij* self, et* rContainer)
	{
		hgf(rContainer, dtz());
		hgf(rContainer, dua());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// End of the dtv chain: dua, then cdk, then hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dan(ik* self, uint classId)
	{
		bool result;
		if (classId == dua())
		{
			result = true;
		}
		else
		{
			result = classId == cdk() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dao(ik* self, et* rContainer)
	{
		hgf(rContainer, dua());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Another four-level family: dap here, then dbb for dub, duf, dug and cdk.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dat(il* self, uint classId)
	{
		bool result;
		if (classId == dap())
		{
			result = true;
		}
		else
		{
			result = dbb((im*)self, classId);
		}
		return result;
	}

	/// <summary>
	/// Lists dap followed by dbb's four ids before hfy, matching what dat accepts.
	/// </summary>
	internal static unsafe void daw(il* self, et* rContainer)
	{
		hgf(rContainer, dap());
		hgf(rContainer, dub());
		hgf(rContainer, duf());
		hgf(rContainer, dug());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Forwards to hfb with the map level raised by one.
	/// </summary>
	internal static unsafe int daz(il* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hfb((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Tests dub, duf, dug and cdk in order; only when none match does hfx run.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dbb(im* self, uint classId)
	{
		bool flag;
		bool flag2;
		bool result;
		if (classId == dub())
		{
			result = true;
		}
		else
		{
			if (classId == duf())
			{
				flag2 = true;
			}
			else
			{
				if (classId == dug())
				{
					flag = true;
				}
				else
				{
					flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
				}
				flag2 = flag;
			}
			result = flag2;
		}
		return result;
	}

	internal static unsafe void dbc(im* self, et* rContainer)
	{
		hgf(rContainer, dub());
		hgf(rContainer, duf());
		hgf(rContainer, dug());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Dbb's tests without dub.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dbe(io* self, uint classId)
	{
		bool flag;
		bool result;
		if (classId == duf())
		{
			result = true;
		}
		else
		{
			if (classId == dug())
			{
				flag = true;
			}
			else
			{
				flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
			}
			result = flag;
		}
		return result;
	}

	internal static unsafe void dbf(io* self, et* rContainer)
	{
		hgf(rContainer, duf());
		hgf(rContainer, dug());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Accepts dug or cdk, otherwise hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dbh(ip* self, uint classId)
	{
		bool result;
		if (classId == dug())
		{
			result = true;
		}
		else
		{
			result = classId == cdk() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dbi(ip* self, et* rContainer)
	{
		hgf(rContainer, dug());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Two-level family without cdk: dbj or duh, otherwise hfx. Dbv handles duh alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dbn(iq* self, uint classId)
	{
		bool result;
		if (classId == dbj())
		{
			result = true;
		}
		else
		{
			result = classId == duh() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dbq(iq* self, et* rContainer)
	{
		hgf(rContainer, dbj());
		hgf(rContainer, duh());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Unlike the hfb forwarders, this passes the object as CJObjectBase to hge, still with the
	/// level raised by one.
	/// </summary>
	internal static unsafe int dbt(iq* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hge((CJObjectBase*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Accepts only duh before deferring to hfx; no cdk test is made here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dbv(ir* self, uint classId)
	{
		bool result;
		if (classId == duh())
		{
			result = true;
		}
		else
		{
			result = hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dbw(ir* self, et* rContainer)
	{
		hgf(rContainer, duh());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Four-level family: dbx here, then dcj for dul, dup, duq and cdk.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dcb(iu* self, uint classId)
	{
		bool result;
		if (classId == dbx())
		{
			result = true;
		}
		else
		{
			result = dcj((iv*)self, classId);
		}
		return result;
	}

	/// <summary>
	/// Same five ids as dcb accepts, in its order, before hfy.
	/// </summary>
	internal static unsafe void dce(iu* self, et* rContainer)
	{
		hgf(rContainer, dbx());
		hgf(rContainer, dul());
		hgf(rContainer, dup());
		hgf(rContainer, duq());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Level plus one, forwarded to hfb.
	/// </summary>
	internal static unsafe int dch(iu* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hfb((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Tests dul, dup, duq and cdk in order, then hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dcj(iv* self, uint classId)
	{
		bool flag;
		bool flag2;
		bool result;
		if (classId == dul())
		{
			result = true;
		}
		else
		{
			if (classId == dup())
			{
				flag2 = true;
			}
			else
			{
				if (classId == duq())
				{
					flag = true;
				}
				else
				{
					flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
				}
				flag2 = flag;
			}
			result = flag2;
		}
		return result;
	}

	internal static unsafe void dck(iv* self, et* rContainer)
	{
		hgf(rContainer, dul());
		hgf(rContainer, dup());
		hgf(rContainer, duq());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Dcj's tests without dul.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dcm(iw* self, uint classId)
	{
		bool flag;
		bool result;
		if (classId == dup())
		{
			result = true;
		}
		else
		{
			if (classId == duq())
			{
				flag = true;
			}
			else
			{
				flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
			}
			result = flag;
		}
		return result;
	}

	internal static unsafe void dcn(iw* self, et* rContainer)
	{
		hgf(rContainer, dup());
		hgf(rContainer, duq());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Accepts duq or cdk, otherwise hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dcp(ix* self, uint classId)
	{
		bool result;
		if (classId == duq())
		{
			result = true;
		}
		else
		{
			result = classId == cdk() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dcq(ix* self, et* rContainer)
	{
		hgf(rContainer, duq());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Four-level family: dcr here, then ddd for dur, duv, duw and cdk.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dcv(iy* self, uint classId)
	{
		bool result;
		if (classId == dcr())
		{
			result = true;
		}
		else
		{
			result = ddd((iz*)self, classId);
		}
		return result;
	}

	/// <summary>
	/// Lists dcr and ddd's four ids before hfy, matching dcv.
	/// </summary>
	internal static unsafe void dcy(iy* self, et* rContainer)
	{
		hgf(rContainer, dcr());
		hgf(rContainer, dur());
		hgf(rContainer, duv());
		hgf(rContainer, duw());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Level plus one, forwarded to hfb.
	/// </summary>
	internal static unsafe int ddb(iy* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hfb((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Tests dur, duv, duw and cdk in order, then hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ddd(iz* self, uint classId)
	{
		bool flag;
		bool flag2;
		bool result;
		if (classId == dur())
		{
			result = true;
		}
		else
		{
			if (classId == duv())
			{
				flag2 = true;
			}
			else
			{
				if (classId == duw())
				{
					flag = true;
				}
				else
				{
					flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
				}
				flag2 = flag;
			}
			result = flag2;
		}
		return result;
	}

	internal static unsafe void dde(iz* self, et* rContainer)
	{
		hgf(rContainer, dur());
		hgf(rContainer, duv());
		hgf(rContainer, duw());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Ddd's tests without dur.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ddg(ja* self, uint classId)
	{
		bool flag;
		bool result;
		if (classId == duv())
		{
			result = true;
		}
		else
		{
			if (classId == duw())
			{
				flag = true;
			}
			else
			{
				flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
			}
			result = flag;
		}
		return result;
	}

	internal static unsafe void ddh(ja* self, et* rContainer)
	{
		hgf(rContainer, duv());
		hgf(rContainer, duw());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Accepts duw or cdk, otherwise hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ddj(jb* self, uint classId)
	{
		bool result;
		if (classId == duw())
		{
			result = true;
		}
		else
		{
			result = classId == cdk() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void ddk(jb* self, et* rContainer)
	{
		hgf(rContainer, duw());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Two-level family: ddl or dux, otherwise hfx. Ddw handles dux alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ddp(jc* self, uint classId)
	{
		bool result;
		if (classId == ddl())
		{
			result = true;
		}
		else
		{
			result = classId == dux() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dds(jc* self, et* rContainer)
	{
		hgf(rContainer, ddl());
		hgf(rContainer, dux());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ddw(jd* self, uint classId)
	{
		bool result;
		if (classId == dux())
		{
			result = true;
		}
		else
		{
			result = hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void ddx(jd* self, et* rContainer)
	{
		hgf(rContainer, dux());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Accepts ddy or dss directly, otherwise hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dec(je* self, uint classId)
	{
		bool result;
		if (classId == ddy())
		{
			result = true;
		}
		else
		{
			result = classId == dss() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void def(je* self, et* rContainer)
	{
		hgf(rContainer, ddy());
		hgf(rContainer, dss());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Two-level family: dei or dvb, with deu handling dvb alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dem(jf* self, uint classId)
	{
		bool result;
		if (classId == dei())
		{
			result = true;
		}
		else
		{
			result = classId == dvb() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dep(jf* self, et* rContainer)
	{
		hgf(rContainer, dei());
		hgf(rContainer, dvb());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Forwards through hge rather than hfb, with the level raised by one.
	/// </summary>
	internal static unsafe int des(jf* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hge((CJObjectBase*)self, rMsg, uMsgMapLevel + 1u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool deu(jg* self, uint classId)
	{
		bool result;
		if (classId == dvb())
		{
			result = true;
		}
		else
		{
			result = hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dev(jg* self, et* rContainer)
	{
		hgf(rContainer, dvb());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Two-level family: dew or dvf, with dfi handling dvf alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dfa(jh* self, uint classId)
	{
		bool result;
		if (classId == dew())
		{
			result = true;
		}
		else
		{
			result = classId == dvf() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dfd(jh* self, et* rContainer)
	{
		hgf(rContainer, dew());
		hgf(rContainer, dvf());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Level plus one, forwarded to hge.
	/// </summary>
	internal static unsafe int dfg(jh* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hge((CJObjectBase*)self, rMsg, uMsgMapLevel + 1u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dfi(ji* self, uint classId)
	{
		bool result;
		if (classId == dvf())
		{
			result = true;
		}
		else
		{
			result = hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dfj(ji* self, et* rContainer)
	{
		hgf(rContainer, dvf());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Assignment for a type stored as one int handle. It copies the handle and, only when the
	/// handle is non-zero, calls hct with the handle plus 40. For example, handle 7 leads to
	/// hct(47), while handle 0 is copied with no call.
	/// </summary>
	[SpecialName]
	internal static unsafe jj* dfk(jj* self, jj* source)
	{
		int num;
		*(int*)self = num = *(int*)source;
		if (num != 0)
		{
			hct(num + 40);
		}
		return self;
	}

	/// <summary>
	/// Returns true when the handle is zero or hdg returns null for it. It returns false only for a
	/// non-zero handle that hdg resolves to non-null. The &amp;&amp; stops early, so hdg is never
	/// called with zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dfp(jj* self)
	{
		int result;
		if ((uint)(*(int*)self) != 0 && hdg((uint)(*(int*)self)) != null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// For a non-zero handle, calls hct with the handle plus 40; a zero handle makes this a no-op.
	/// The stored handle is not changed.
	/// </summary>
	internal static unsafe void dft(jj* self)
	{
		uint num;
		if ((num = (uint)(*(int*)self)) != 0)
		{
			hct((int)(num + 40));
		}
	}

	/// <summary>
	/// Two-level family: dfv or dvj, with dgh handling dvj alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dfz(jk* self, uint classId)
	{
		bool result;
		if (classId == dfv())
		{
			result = true;
		}
		else
		{
			result = classId == dvj() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dgc(jk* self, et* rContainer)
	{
		hgf(rContainer, dfv());
		hgf(rContainer, dvj());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Level plus one, forwarded to hge.
	/// </summary>
	internal static unsafe int dgf(jk* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hge((CJObjectBase*)self, rMsg, uMsgMapLevel + 1u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dgh(jl* self, uint classId)
	{
		bool result;
		if (classId == dvj())
		{
			result = true;
		}
		else
		{
			result = hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dgi(jl* self, et* rContainer)
	{
		hgf(rContainer, dvj());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Same handle copy as dfk, for js: copies the int and calls hct with handle plus 40 only when
	/// it is non-zero.
	/// </summary>
	[SpecialName]
	internal static unsafe js* dgj(js* self, js* source)
	{
		int num;
		*(int*)self = num = *(int*)source;
		if (num != 0)
		{
			hct(num + 40);
		}
		return self;
	}

	/// <summary>
	/// Same test as dfp: true for a zero handle or one hdg does not resolve.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dgo(js* self)
	{
		int result;
		if ((uint)(*(int*)self) != 0 && hdg((uint)(*(int*)self)) != null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Same as dft: hct with handle plus 40 for a non-zero handle; nothing for zero.
	/// </summary>
	internal static unsafe void dgs(js* self)
	{
		uint num;
		if ((num = (uint)(*(int*)self)) != 0)
		{
			hct((int)(num + 40));
		}
	}

	/// <summary>
	/// Two-level family: dgu or dvn, with dhf handling dvn alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dgy(jv* self, uint classId)
	{
		bool result;
		if (classId == dgu())
		{
			result = true;
		}
		else
		{
			result = classId == dvn() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dhb(jv* self, et* rContainer)
	{
		hgf(rContainer, dgu());
		hgf(rContainer, dvn());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhf(jw* self, uint classId)
	{
		bool result;
		if (classId == dvn())
		{
			result = true;
		}
		else
		{
			result = hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dhg(jw* self, et* rContainer)
	{
		hgf(rContainer, dvn());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Two-level family: dhh or dvr, with dhs handling dvr alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhl(jx* self, uint classId)
	{
		bool result;
		if (classId == dhh())
		{
			result = true;
		}
		else
		{
			result = classId == dvr() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dho(jx* self, et* rContainer)
	{
		hgf(rContainer, dhh());
		hgf(rContainer, dvr());
		hfy((CJObjectBase*)self, rContainer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhs(jy* self, uint classId)
	{
		bool result;
		if (classId == dvr())
		{
			result = true;
		}
		else
		{
			result = hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	internal static unsafe void dht(jy* self, et* rContainer)
	{
		hgf(rContainer, dvr());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Four-level family: dhu here, then dig for dvv, dvz, dwa and cdk. For example, dwa() fails
	/// dhu, dvv and dvz, then matches in dig.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhy(jz* self, uint classId)
	{
		bool result;
		if (classId == dhu())
		{
			result = true;
		}
		else
		{
			result = dig((ka*)self, classId);
		}
		return result;
	}

	/// <summary>
	/// Lists dhu and dig's four ids in dig's order before hfy, so it agrees with dhy.
	/// </summary>
	internal static unsafe void dib(jz* self, et* rContainer)
	{
		hgf(rContainer, dhu());
		hgf(rContainer, dvv());
		hgf(rContainer, dvz());
		hgf(rContainer, dwa());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Level plus one, forwarded to hfb.
	/// </summary>
	internal static unsafe int die(jz* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return hfb((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Tests dvv, dvz, dwa and cdk in order; hfx runs only if none match.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dig(ka* self, uint classId)
	{
		bool flag;
		bool flag2;
		bool result;
		if (classId == dvv())
		{
			result = true;
		}
		else
		{
			if (classId == dvz())
			{
				flag2 = true;
			}
			else
			{
				if (classId == dwa())
				{
					flag = true;
				}
				else
				{
					flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
				}
				flag2 = flag;
			}
			result = flag2;
		}
		return result;
	}

	internal static unsafe void dih(ka* self, et* rContainer)
	{
		hgf(rContainer, dvv());
		hgf(rContainer, dvz());
		hgf(rContainer, dwa());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Dig's tests without dvv.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dij(kb* self, uint classId)
	{
		bool flag;
		bool result;
		if (classId == dvz())
		{
			result = true;
		}
		else
		{
			if (classId == dwa())
			{
				flag = true;
			}
			else
			{
				flag = classId == cdk() || hfx((CJObjectBase*)self, classId);
			}
			result = flag;
		}
		return result;
	}

	internal static unsafe void dik(kb* self, et* rContainer)
	{
		hgf(rContainer, dvz());
		hgf(rContainer, dwa());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Accepts dwa or cdk, otherwise hfx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dim(kc* self, uint classId)
	{
		bool result;
		if (classId == dwa())
		{
			result = true;
		}
		else
		{
			result = classId == cdk() || hfx((CJObjectBase*)self, classId);
		}
		return result;
	}

	/// <summary>
	/// Same two ids as dim, then hfy.
	/// </summary>
	internal static unsafe void din(kc* self, et* rContainer)
	{
		hgf(rContainer, dwa());
		hgf(rContainer, cdk());
		hfy((CJObjectBase*)self, rContainer);
	}
}
