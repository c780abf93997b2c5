/// <summary>
/// Declares field-less value types whose byte sizes of 2, 4, 8 and 4 are set only by StructLayout
/// Size, so pointers to them can stand for fixed-size blocks. Each static method takes raw pointers
/// and forwards them unchanged to a matching Module1 routine. The last two std types have empty
/// bodies.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 2)]

internal struct QChar {
  /// <summary>
  /// Passes s and t in the order received and checks neither, so the caller must supply pointers
  /// that Module1.ckd accepts.
  /// </summary>
  public static unsafe void Assign(QChar* s, QChar* t) {
    Module1.ckd(s, t);
  }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]

internal struct QString {
  public static unsafe void CopyFrom(QString* s, QString* t) {
    Module1.ckg(s, t);
  }


  public static unsafe void Release(QString* s) {
    Module1.ckh(s);
  }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]

internal struct HandleHolder {
  public static unsafe void CopyFrom(HandleHolder* s, HandleHolder* t) {
    Module1.ckm(s, t);
  }


  public static unsafe void Release(HandleHolder* s) {
    Module1.ckn(s);
  }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]

internal struct AssignableFlag {
  public static unsafe void CopyFrom(AssignableFlag* s, AssignableFlag* t) {
    Module1.ckv(s, t);
  }
}

namespace std {
  /// <summary>
  /// This type has no StructLayout, so its size is the runtime default for an empty struct rather
  /// than a fixed byte count.
  /// </summary>
  internal struct PlainCopyType {
    public static unsafe void CopyFrom(PlainCopyType* s, PlainCopyType* t) {
      Module1.ckw(s, t);
    }
  }

  internal struct CopyableRecord {
    public static unsafe void CopyFrom(CopyableRecord* s, CopyableRecord* t) {
      Module1.ckx(s, t);
    }
  }

  internal struct NoOpCopyType {
    /// <summary>
    /// The body is empty, so calling it leaves both pointed-to blocks untouched.
    /// </summary>
    public static unsafe void CopyFrom(NoOpCopyType* s, NoOpCopyType* t) {
    }
  }

  internal struct NoOpCopyPair {
    public static unsafe void CopyFrom(NoOpCopyPair* s, NoOpCopyPair* t) {
    }
  }
}
