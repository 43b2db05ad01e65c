/*
 * Formats any non-generic IList as text for logging: the element count in square brackets, then
 * the elements in braces, separated either by commas on one line or one per line. A null list
 * gives "<NULL>".
 */
using System.Collections;
using System.Text;

namespace Meldator
{
	public static class ArrayUtility
	{
		public static string ListToString(this IList list, bool newLinePerEntry = false)
		{
			if (list == null)
			{
				return "<NULL>";
			}

			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("[");
			stringBuilder.Append(list.Count);
			stringBuilder.Append("]{");
			if (newLinePerEntry)
			{
				stringBuilder.AppendLine();
			}

			// For {1, 2, 3} this gives "[3]{1, 2, 3}". An empty list skips the loop and gives
			// "[0]{}". The separator is only added before a following element, so there is no
			// trailing comma.
			for (int i = 0, count = list.Count; i < count; i++)
			{
				stringBuilder.Append(list[i]);
				if (i < count - 1)
				{
					if (newLinePerEntry)
					{
						stringBuilder.AppendLine(",");
					}
					else
					{
						stringBuilder.Append(", ");
					}
				}
			}

			if (newLinePerEntry)
			{
				stringBuilder.AppendLine();
			}

			stringBuilder.Append("}");

			return stringBuilder.ToString();
		}
	}
}
