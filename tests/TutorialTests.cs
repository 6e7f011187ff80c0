using UnityEngine;
using Xunit;

namespace Tests
{
	public class TutorialTests : Level
	{
		[Fact]
		public void SensitivityMovesByATenthWithinItsBounds()
		{
			var player = Listen("Player");
			Go("wait 3.2", Continue, Continue, "turn 0", "wait 0.1");
			var label = (GUIText)Part("sensitivity", "secvensety").GetComponent(typeof(GUIText));
			Go("touch 480 192", "touch 480 192");
			Assert.Equal("7", label.text);
			Assert.Equal(0.7f, PlayerPrefs.GetFloat("sec"), 5);
			Assert.Contains("newsec " + PlayerPrefs.GetFloat("sec"), player.got);
			for (var i = 0; i < 8; i++)
			{
				Go("touch 320 192");
			}
			Assert.Equal("1", label.text);
			Assert.Equal(0.1f, PlayerPrefs.GetFloat("sec"), 5);
		}
	}
}
