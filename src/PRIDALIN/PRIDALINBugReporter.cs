using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// The bug-report form: one object kept across scene loads, whose view stays hidden until
	/// ShowBugReporer is called.
	/// </summary>
	public class PRIDALINBugReporter : MonoBehaviour
	{
		private static PRIDALINBugReporter instance;
		public static PRIDALINBugReporter Instance
		{
			get
			{
				if(instance == null)
				{
					instance = (PRIDALINBugReporter) FindObjectOfType(typeof(PRIDALINBugReporter));
				}
				if(instance == null)
				{
					GameObject go = new GameObject("PRIDALINBugReporter");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<PRIDALINBugReporter>();
				}
				return instance;
			}
		}

		GameObject view;
		bool _isVisible;

		public bool isVisible
		{
			get
			{
				return _isVisible;
			}
		}

		void Awake()
		{
			view = new GameObject("BugReporterView");
			view.transform.parent = transform;
			view.AddComponent<TextMesh>().text = "Report a bug";
			view.SetActive(false);
		}

		/// <summary>Shows the view in front of the main camera, where the player looks.</summary>
		public void ShowBugReporer()
		{
			view.transform.position = Camera.main.transform.position + Vector3.forward;
			view.SetActive(true);
			_isVisible = true;
		}
	}
}
