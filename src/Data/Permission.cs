/*
 * Links a permission's id, integer Value and Name to the collection of roles that hold it.
 */
using System.Collections.Generic;

namespace Groupdocs.Data
{
  public class Permission
  {
    private decimal _id;
    private int _value;
    private string _name;
    private ICollection<Role> _roles;

    public Permission()
    {
      // Roles starts as an empty HashSet, so roles can be added right away without a null check,
      // and adding the same Role object twice keeps only one copy.
      Roles = new HashSet<Role>();
    }

    public decimal Id
    {
      get { return _id; }
      set { _id = value; }
    }

    public int Value
    {
      get { return _value; }
      set { _value = value; }
    }

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public virtual ICollection<Role> Roles
    {
      get { return _roles; }
      set { _roles = value; }
    }
  }
}
