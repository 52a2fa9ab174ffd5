namespace Belnedex.Revit.FromBloop.Model
{
    /// <summary>
    /// スペース
    /// </summary>
    public class Space
    {
        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get; set; }
    }
}
