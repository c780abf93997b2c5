/*
 * Declares the CephType enum with two explicit values, LR as 0 and AP as 1.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using
 TordaDex;using System.Xml;namespace norvaLin.DataController{public enum
 CephType{LR=0,
AP=1}}
