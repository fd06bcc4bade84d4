using System;

namespace pelrivik.XamUtils.Reposiory.Model
{
    /// <summary>
    /// Pull checkpoint: Id is the query's name and DateUpdated the time from which the next pull
    /// asks for changes.
    /// </summary>
    public class Config
    {
        public string Id { get; set; }

        public DateTime? DateUpdated { get; set; }
    }
}
