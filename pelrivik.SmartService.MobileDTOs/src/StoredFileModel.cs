/*
 * Metadata for a stored file, with a long key. Notification holds a list of these as its
 * attachments.
 */
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.SmartService.MobileDTOs
{
	public class StoredFileModel : BaseModel<long>
	{
		public string OwnerId { get; set; }
		public string FileName { get; set; }
		public string FileType { get; set; }
		public long? Category { get; set; }
		public string Description { get; set; }
	}
}
