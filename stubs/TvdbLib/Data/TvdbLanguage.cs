// Stand-in for TvdbLib's language record (the TvdbLib client is served by no registry).
namespace TvdbLib.Data
{
    public class TvdbLanguage
    {
        public string Name { get; set; }

        /// <summary>
        /// The language's short code, such as "en" (spelt as the client spells it).
        /// </summary>
        public string Abbriviation { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
