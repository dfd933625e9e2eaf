/*
 * Joins the TagText of each FileTag with a comma and space, returning an empty string for a null
 * or empty list.
 */
using System.Collections.Generic;
using System.Linq;

namespace IxsaRio.Utils
{
    public static class StringUtils
    {
        public static string ConvertTagsToString(List<FileTag> tags)
        {
            if ((tags == null) || (tags.Count == 0))
            {
                return string.Empty;
            }
            return string.Join(", ", tags.Select(t => t.TagText));
        }
    }
}
