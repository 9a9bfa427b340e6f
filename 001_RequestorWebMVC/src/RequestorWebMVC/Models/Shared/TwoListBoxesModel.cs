/*
 * Builds a set of element ids for a pair of list boxes and holds their captions and data. Each id
 * property appends a fixed suffix to one lazily created GUID, so ids from one instance share a
 * prefix and differ from those of another instance.
 */
using System;
using System.Collections.Generic;

namespace RequestorWebMVC.Models.Shared
{
  public class TwoListBoxesModel
  {
    private string _identifier;
    public string Identifier { get
      {

        // Created on first read and cached, so later reads return the same value.
        if (_identifier == null)
        {
          _identifier = Guid.NewGuid().ToString();
        }
        return _identifier;
      }
    }

    /// <summary>
    /// For example, if Identifier is "abc", this returns "abc-listbox1".
    /// </summary>
    public string listbox1 { get { return Identifier + "-listbox1"; } }
    public string listbox2 { get { return Identifier + "-listbox2"; } }

    public string box1Filter { get { return Identifier + "-box1Filter"; } }
    public string box1Clear { get { return Identifier + "-box1Clear"; } }
    public string box1Counter { get { return Identifier + "-box1Counter"; } }
    public string box1Storage { get { return Identifier + "-box1Storage"; } }
    public string box2Filter { get { return Identifier + "-box2Filter"; } }
    public string box2Clear { get { return Identifier + "-box2Clear"; } }
    public string box2Counter { get { return Identifier + "-box2Counter"; } }
    public string box2Storage { get { return Identifier + "-box2Storage"; } }

    public string aAdd { get { return Identifier + "-aAdd"; } }
    public string aRemove { get { return Identifier + "-aRemove"; } }

    public string CaptionNotSelected { get; set; }
    public string CaptionSelected { get; set; }
    public Dictionary<string, string> DataNotSelected { get; set; }
    public Dictionary<string, string> DataSelected { get; set; }
    public List<string> PostNotSelected { get; set; }
    public List<string> PostSelected { get; set; }

    /// <summary>
    /// Only the two Data dictionaries start empty; PostNotSelected and PostSelected stay null until
    /// assigned.
    /// </summary>
    public TwoListBoxesModel()
    {
      this.DataNotSelected = new Dictionary<string, string>();
      this.DataSelected = new Dictionary<string, string>();
    }
  }
}
