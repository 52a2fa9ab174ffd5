namespace Belnedex.Revit.FromBloop.Model
{
    /// <summary>
    /// メーカー
    /// </summary>
    public class Maker
    {
        /// <summary>
        /// メーカーID
        /// </summary>
        public string MakerId { get; set; }

        /// <summary>
        /// メーカー名
        /// </summary>
        public string Name { get; set; }
    }
}
