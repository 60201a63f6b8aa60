/*
 * Builds a "[code] name" label and pads short codes with dots so the names line up.
 */
using System.Collections.Generic;
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;


namespace MIVITIX.Core.Domain.Data.Extensions
{
	public static class LabModifierExtension
	{
		private const String Dots = ".........";
		public static String GetCodeAndName(this LabModifier self)
		{
            // A negative Id yields an empty label.
            if (self.Id < 0)
            {
                return string.Empty;
            }

            // A code of length 2 keeps 7 of the 9 dots, giving "[AB] ....... Name"; a null code or
            // one of nine or more characters gets no padding.
            if (self.Code != null && Dots.Length - self.Code.Length > 0)
			{
                return string.Format("[{0}] {1} {2}",
                    self.Code,
                    Dots.Remove(0, self.Code.Length),
                    self.Name);
            }

            return string.Format("[{0}] {1}",
                self.Code,
                self.Name);
        }
	}
}
