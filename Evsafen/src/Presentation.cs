using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Evsafen
{
    #region Data Models

    ///<summary>
    ///A Presentation is a high level of abstraction of a presentation,
    ///which contains just two fields.  It contains a name, and a list
    ///of Slides that represents the various slides in the presentation.
    ///</summary>
    public class Presentation : ICloneable
    {
        /// <summary>
        /// Non-null defaults let Clone's String.Copy succeed unless a null is assigned later.
        /// </summary>
        public string name = "no name";

        public string path = "no path";

        [XmlArrayItem(ElementName = "slide")]
        public List<Slide> slides = new List<Slide>();

        /// <summary>
        /// Deep copy. Each slide is cloned.
        /// </summary>
        public object Clone()
        {
            Presentation newPr = new Presentation();
            newPr.name = String.Copy(this.name);
            newPr.path = String.Copy(this.path);
            foreach (Slide s in this.slides)
            {
                newPr.slides.Add((Slide)s.Clone());
            }
            return newPr;
        }
    }
    #endregion

}
