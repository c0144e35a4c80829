using System;
using System.Xml.Serialization;

namespace Evsafen
{
  /// <summary>
  /// Frequently asked question of a slide; its answer is the resource the URI points to.
  /// </summary>
  public class FAQ : ICloneable
  {
    private string question;
    private string uri;

    public FAQ(string question)
    {
      this.question = question;
    }

    public FAQ()
    {
      this.question = "no question";
    }

    [XmlElement(ElementName = "question")]
    public string Question
    {
      get { return this.question; }
      set { this.question = value; }
    }

    [XmlElement(ElementName = "uri")]
    public string Uri
    {
      get { return this.uri; }
      set { this.uri = value; }
    }

    /// <summary>
    /// Opens the answer with the program the system uses for it.
    /// </summary>
    public void Present()
    {
      Link.Open(this.uri);
    }

    public void MakeRelative(string folder)
    {
      this.uri = Link.RelativeUri(this.uri, folder);
    }

    public void MakeAbsolute(string folder)
    {
      this.uri = Link.AbsoluteUri(this.uri, folder);
    }

    public override string ToString()
    {
      return this.question;
    }

    public object Clone()
    {
      FAQ newFAQ = new FAQ(this.question);
      newFAQ.uri = this.uri;
      return newFAQ;
    }
  }
}
