/*
 * Exceptions ToothNumberValidator throws: one when the teeth lie in both jaws, one when a single
 * range has a gap.
 */
using Norvalin.Isa.Domain.Properties;
using System;

namespace Norvalin.Isa.Domain.CadCam
{
    public class InvalidQuodrantCombinationException : System.Exception
    {
        public InvalidQuodrantCombinationException(String message) : base(message) { }
    }

    public class UnexpectedGapInSequenceException : System.Exception
    {
        public UnexpectedGapInSequenceException(String message) : base(message) { }
    }
}
