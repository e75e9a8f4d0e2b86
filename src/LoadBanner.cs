/*
 * Swaps a UI label between "Show Admob" and "Hide Admob" on each showBanner call, tracking the
 * state in _IsShow.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadBanner : MonoBehaviour
{

	public Text _Admob;
	private bool _IsShow = true;
	void Start()
	{
		_IsShow = true;
	}

	public void hideBanner()
	{
	}

	public void showBanner()
	{
		if (!_IsShow)
		{
			_Admob.text = "Hide Admob";
		}
		else
		{
			_Admob.text = "Show Admob";
		}
		_IsShow = !_IsShow;
	}

	void OnDestroy()
	{
	}
}
