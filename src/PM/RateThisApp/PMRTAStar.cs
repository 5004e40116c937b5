/*
 * Rating star: hovering stores starNo in the shared static starNO and shows that many stars,
 * leaving resets both, and releasing reports a nonzero starNO to PMRTA.
 */
namespace PM.RateThisApp
{
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
	
	public class PMRTAStar : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, IPointerDownHandler
	{
		public PMRTA RTA;
		public byte starNo;
		public static byte starNO = 0;
		
		public void OnPointerUp(PointerEventData eventData)
		{
			if (PMRTAStar.starNO > 0)
			{
				this.RTA.HandleStarClicked(PMRTAStar.starNO);
			}
		}
		
		public void OnPointerEnter(PointerEventData eventData)
		{
			PMRTAStar.starNO = this.starNo;
			this.RTA.SetVisibleStarsNumber(this.starNo);
		}
		
		public void OnPointerExit(PointerEventData eventData)
		{
			this.RTA.SetVisibleStarsNumber(0);
			PMRTAStar.starNO = 0;
		}
		
		/// <summary>
		/// Kept though empty, since Unity's event system sends pointer-up only to objects that
		/// handle pointer-down.
		/// </summary>
		public void OnPointerDown(PointerEventData eventData)
		{
		}
	}
}
