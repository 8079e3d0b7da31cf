/*
 * Challenge data plus entry-type string constants. IsVideoEntry uses ordinal, case-sensitive
 * equality, so "Video" or a null Type counts as not video.
 */
using System;

namespace TorroMex.Rentera.Rc.Core.Model
{
    public class Challenge
    {
		public int Id { get; set; }
		public bool Active { get; set; }
		public int TotalItems { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public string Type { get; set; }
		public bool IsVideoEntry
		{
			get { return Type == ChallengeEntryType.Video; }
		}
    }

	public class ChallengeEntryType
	{
		public const string Image = "image";
		public const string Video = "video";
	}
}
