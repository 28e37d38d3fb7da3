/*
 * Sorts TreeView nodes so that texts listed in ListaCarpetas come first, in list order, and all
 * other nodes follow by string comparison. With the list ["B","A"], B sorts before A.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Controles.Auxiliar
{
    public class TreeNodeSorter : IComparer
    {
        public List<string> ListaCarpetas { get; set; }

        public int Compare(object x, object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;

            // ListaCarpetas must be set before sorting. The same node on both sides falls through
            // to string comparison, which gives 0.
            if (tx != ty && ListaCarpetas.Contains(tx.Text) && ListaCarpetas.Contains(ty.Text))
            {
                return ListaCarpetas.IndexOf(tx.Text).CompareTo(ListaCarpetas.IndexOf(ty.Text));
            }
            else if (tx != ty && ListaCarpetas.Contains(ty.Text))
            {
                // Only y is listed, so y is placed before x.
                return 1;
            }
            else if (tx != ty && ListaCarpetas.Contains(tx.Text))
            {
                // Only x is listed, so x is placed before y.
                return -1;
            }
            else
            {
                return string.Compare(tx.Text, ty.Text);
            }
        }
    }
}
