/*
 * Extends TCRLoaderColumn with a date format, national and LOB flags, and internal offset and
 * column-type fields, and adjusts the inherited Size according to the DataType code. VerifySize
 * either raises Size to a minimum for its group of codes or fills in a default when Size is zero.
 * The static constructor runs OraClassesUni's class constructor first.
 */
using System.Runtime.CompilerServices;


using Elrevia.Delphi;

using Devart.Dac;


namespace Devart.Odac
{
	public class TOCILoaderColumn : TCRLoaderColumn
	{


		internal string FDateFormat;

		internal int FOffset;

		internal int FColumnType;

		internal bool FIsNational;

		internal bool FIsLob;

        /// <summary>
        /// A Size at or above its group's minimum is left unchanged. For example, DataType 5 with
        /// Size 3 becomes 8, while Size 12 stays 12.
        /// </summary>
        protected internal void VerifySize()
		{
			switch (base.DataType)
			{
				case 1:
				case 14:
				case 25:
				case 29:
				case 30:
				case 107:
				case 109:
				case 117:
				{
					// Only a zero Size is replaced here, so any nonzero value, even 1, is kept.
					if (base.Size == 0)
					{
						base.Size = 20;
					}
					break;
				}

				case 2:
				case 3:
				case 4:
				case 9:
				case 11:
				case 24:
				{
					if (base.Size < 4)
					{
						base.Size = 4;
					}
					break;
				}

				case 5:
				case 12:
				case 27:
				case 28:
				{
					if (base.Size < 8)
					{
						base.Size = 8;
					}
					break;
				}

				case 6:
				case 7:
				case 8:
				{
					if (base.Size < 7)
					{
						base.Size = 7;
					}
					break;
				}

				case 13:
				case 102:
				{
					if (base.Size < 4)
					{
						base.Size = 4;
					}
					break;
				}

				case 103:
				case 122:
				case 123:
				{
					if (base.Size < 4)
					{
						base.Size = 4;
					}
					break;
				}

				// Codes not listed above get the same zero-to-20 default as the first group.
				default:
				{
					if (base.Size == 0)
					{
						base.Size = 20;
					}
					break;
				}
			}
		}

		public TOCILoaderColumn()
		{
			FIsNational = false;
			FIsLob = false;
		}

		[System.ComponentModel.Browsable(false)]
		public string DateFormat
		{
			get { string _DateFormat = FDateFormat; return _DateFormat; }
			set { FDateFormat = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public bool IsNational
		{
			get { bool _IsNational = FIsNational; return _IsNational; }
			set { FIsNational = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public bool IsLob
		{
			get { bool _IsLob = FIsLob; return _IsLob; }
			set { FIsLob = value; }
		}

		static TOCILoaderColumn()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle);
		}
	}
}
