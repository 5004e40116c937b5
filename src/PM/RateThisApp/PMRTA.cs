namespace PM.RateThisApp
{
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// Rate-this-app dialog: lights the stars up to the one under the pointer and takes a released star as
	/// the rating; a rating at or above the threshold opens the store page.
	/// </summary>
	public class PMRTA : MonoBehaviour
	{
		public Image[] stars;
		public Color litColor = new Color(1f, 0.8f, 0f);
		public Color dimColor = new Color(0.5f, 0.5f, 0.5f);
		public byte rateThreshold = 4;
		public string storeUrl;

		public void SetVisibleStarsNumber(byte number)
		{
			for (int i = 0; i < stars.Length; i++)
			{
				stars[i].color = i < number ? litColor : dimColor;
			}
		}

		public void HandleStarClicked(byte number)
		{
			gameObject.SetActive(false);
			if (number >= rateThreshold)
			{
				Application.OpenURL(storeUrl);
			}
		}
	}
}
