/*
 * Serves as the base for stored API documents, giving each an identity, timestamps, a revision and
 * an optional parent link. The constructor sets defaults first, and Newtonsoft.Json then
 * overwrites only the properties that are present in the JSON.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace CertifiedVersionEngine.DataModel.HttpApi
{
    public abstract class Document
    {
        protected Document()
        {
            // Each new instance gets a fresh random GUID string, so a document deserialized
            // without "id" still has a unique Id.
            Id = System.Guid.NewGuid().ToString();
            Revision = 1;
            ParentId = null;
        }

        [JsonProperty(PropertyName = "id")]
        [ExcludeFromCodeCoverage]
        public string Id { get; set; }
        
        /// <summary>
        /// CreationDate and ModifiedDate are never set here and stay null unless the JSON or the
        /// caller supplies them.
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        [ExcludeFromCodeCoverage]
        public System.DateTime? CreationDate { get; set; }
        
        [JsonProperty(PropertyName = "modifiedDate")]
        [ExcludeFromCodeCoverage]
        public System.DateTime? ModifiedDate { get; set; }
        
        /// <summary>
        /// Revision is nullable, so JSON may set it to null; JSON that omits it keeps revision 1.
        /// </summary>
        [JsonProperty(PropertyName = "revision")]
        [ExcludeFromCodeCoverage]
        public uint? Revision { get; set; }
        
        [JsonProperty(PropertyName = "parentId")]
        [ExcludeFromCodeCoverage]
        public string ParentId { get; set; }
    }
}
