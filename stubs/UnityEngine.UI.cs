// Stand-in for Unity's UI package (UnityEngine.UI): the widgets' values, with nothing drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Button : Behaviour
	{
		/// <summary>
		/// The Image on the button's own object.
		/// </summary>
		public Image image
		{
			get { return GetComponent<Image>(); }
		}
	}

	/// <summary>
	/// The value is kept within minValue and maxValue, also when a bound moves.
	/// </summary>
	public class Slider : Behaviour
	{
		float current;
		float min;
		float max = 1f;

		public float value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, min, max); }
		}

		public float minValue
		{
			get { return min; }
			set { min = value; this.value = current; }
		}

		public float maxValue
		{
			get { return max; }
			set { max = value; this.value = current; }
		}
	}

	public class Toggle : Behaviour
	{
		public bool isOn { get; set; }
	}
}
