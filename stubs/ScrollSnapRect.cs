// Stand-in for Stores.ScrollSnapRect, the page-snapping scroll view of the pencil picker: it
// holds the page it snapped to, which the example sets.
using UnityEngine;

namespace Stores
{
	public class ScrollSnapRect : MonoBehaviour
	{
		public int _currentPage;
		public override string ToString() => "ScrollSnapRect page " + _currentPage;
	}
}
