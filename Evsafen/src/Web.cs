/*
 * Holds a slide's web reference as a title and a URI, written as the XML elements "title" and
 * "uri". MakeRelative and MakeAbsolute go through Link's shared helpers. A local file URI becomes
 * "folder/file name" and back, while other absolute URIs stay unchanged.
 */
using System;
using System.Xml.Serialization;

namespace Evsafen
{
  /// <summary>
  /// Titled web reference of a slide.
  /// </summary>
  public class Web : ICloneable
  {
    private string title;
    private string uri;

    public Web(string title)
    {
      this.title = title;
    }

    /// <summary>
    /// XmlSerializer needs this parameterless constructor to create instances when it reads.
    /// </summary>
    public Web()
    {
      this.title = "no title";
    }

    [XmlElement(ElementName = "title")]
    public string Title
    {
      get { return this.title; }
      set { this.title = value; }
    }

    [XmlElement(ElementName = "uri")]
    public string Uri
    {
      get { return this.uri; }
      set { this.uri = value; }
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
      return this.title;
    }

    public object Clone()
    {
      // Both fields are immutable strings, so the copy and the original change independently.
      Web newWeb = new Web(this.title);
      newWeb.uri = this.uri;
      return newWeb;
    }
  }
}
