using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace Evsafen
{
  /// <summary>
  /// Titled reference from a slide to a file or a web page.
  /// </summary>
  public class Link : IComparable, ICloneable
  {
    private string title;
    private string uri;

    public Link(string title)
    {
      this.title = title;
    }

    public Link()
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

    /// <summary>
    /// Opens the target with the program the system uses for it.
    /// </summary>
    public void Present()
    {
      Open(this.uri);
    }

    public void MakeRelative(string folder)
    {
      this.uri = RelativeUri(this.uri, folder);
    }

    public void MakeAbsolute(string folder)
    {
      this.uri = AbsoluteUri(this.uri, folder);
    }

    /// <summary>
    /// Opens the URI with the system's program: on Unix through xdg-open, which gets the URI whole
    /// as its one argument, since Mono hands no URI to the desktop's opener itself.
    /// </summary>
    internal static void Open(string uri)
    {
      if (Environment.OSVersion.Platform == PlatformID.Unix)
        Process.Start("xdg-open", "\"" + uri + "\"");
      else
        Process.Start(uri);
    }

    /// <summary>
    /// A local file URI becomes "folder/file name", where the lecture's files are copied to; any
    /// other URI is returned as it is.
    /// </summary>
    internal static string RelativeUri(string uri, string folder)
    {
      System.Uri absolute;
      if (System.Uri.TryCreate(uri, UriKind.Absolute, out absolute) && absolute.IsFile)
        return folder + "/" + Path.GetFileName(absolute.LocalPath);
      return uri;
    }

    /// <summary>
    /// A relative URI becomes the absolute file URI under the folder; any other URI is returned as
    /// it is.
    /// </summary>
    internal static string AbsoluteUri(string uri, string folder)
    {
      System.Uri absolute;
      if (uri == null || System.Uri.TryCreate(uri, UriKind.Absolute, out absolute))
        return uri;
      return new System.Uri(Path.Combine(folder, uri)).AbsoluteUri;
    }

    public override string ToString()
    {
      return this.title;
    }

    public int CompareTo(object obj)
    {
      Link link = obj as Link;
      if (link == null)
        throw new Exception("Can't compare Link object to " + obj.GetType().ToString() + ".");
      return String.Compare(this.title, link.title);
    }

    public object Clone()
    {
      Link newLink = new Link(this.title);
      newLink.uri = this.uri;
      return newLink;
    }
  }
}
