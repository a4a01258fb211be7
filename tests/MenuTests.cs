/*
 * Checks the menu controllers frame by frame. For the server it checks the label and loader on
 * connecting and on connected. For the top menu it checks the fade, the container sliding back and
 * the removal after Close. For the tutor it checks stepping, skipping, stored completion, and
 * early removal when completion is already stored.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	static readonly Vector3 loaderFrom = new Vector3(0, -200, 0);

	static ServerController Server()
	{
		ServerController server = Add<ServerController>("Server");
		server.label = Add<UILabel>("Label");
		server.loadsprite = Add<UISprite>("Loader");
		// The sprite starts disabled so the first test can see the server turn it on.
		server.loadsprite.enabled = false;
		server.loaderTween = Add<PreTween>("LoaderTransition");
		server.loaderTween.from = loaderFrom;
		return server;
	}

	[Fact]
	public void ServerShowsConnectingThenHandsOnToTheLoaderAndGoes()
	{
		ServerController server = Server();
		Frames();
		Assert.Equal(LanguageManager.GetText("connecting"), server.label.text);
		Assert.True(server.loadsprite.enabled);
		Assert.Equal(new[] { "_GameLoader" }, Application.levelsAsked);
		Assert.False(Alive(server));
	}

	[Fact]
	public void ServerConnectedShowsItAndReversesTheLoader()
	{
		ServerController server = Server();
		// Disabling the server keeps its own start from running. The coroutine is then started by
		// hand, once the loader has had one second to slide from loaderFrom to zero.
		server.enabled = false;
		Frames(1);
		Near(Vector3.zero, server.loaderTween.transform.localPosition);
		server.StartCoroutine(server.ConnectingSuccesfull());
		// The label and the level request are checked before any frame, so both must happen in the
		// coroutine's part that runs before its first yield.
		Assert.Equal(LanguageManager.GetText("connected"), server.label.text);
		Assert.Equal(new[] { "_GameLoader" }, Application.levelsAsked);
		Frames();
		Assert.False(Alive(server));
		Frames(1);
		// One more second later the loader is back at loaderFrom, so its slide has run in reverse.
		Near(loaderFrom, server.loaderTween.transform.localPosition);
	}

	[Fact]
	public void TopMenuCloseFadesOutReturnsTheContainerAndGoesAfterTheFade()
	{
		TopMenuController menu = Add<TopMenuController>("TopMenu");
		UISprite background = Add<UISprite>("Background", menu.transform);
		background.alpha = 0.8f;
		menu.targets = new TopMenuController.Targets { background = background.gameObject.AddComponent<UIFader>(), menuContainer = Add<PreTween>("Container", menu.transform) };
		menu.targets.menuContainer.from = new Vector3(0, 500, 0);
		menu.targets.menuContainer.duration = 0.1f;
		Frames(1);
		// A full second after start the alpha is still 0.8, so nothing fades until Close.
		Assert.Equal(0.8f, background.alpha, 3);
		menu.Close();
		Frames(0.1f);
		// Five frames after Close the alpha is between 0.3 and 0.5 and the menu must still exist.
		// Five more frames bring the alpha to zero, put the container at its from position and
		// remove the menu.
		Assert.InRange(background.alpha, 0.3f, 0.5f);
		Assert.True(Alive(menu));
		Frames(0.1f);
		Assert.Equal(0, background.alpha, 3);
		Near(new Vector3(0, 500, 0), menu.targets.menuContainer.transform.localPosition);
		Assert.False(Alive(menu));
	}

	static TutorController Tutor(string id)
	{
		TutorController tutor = Add<TutorController>("Tutor");
		tutor.tutorid = id;
		tutor.tutorsprite = Add<UISprite>("Pointer");
		tutor.infolabel = Add<UILabel>("Info");
		tutor.instructions = new TutorController.Instruction[3];
		for (int i = 0; i < 3; i++)
		{
			// Only the middle step is skipped. The targets stand 100 apart in x, at y 50 and z 7.
			tutor.instructions[i] = new TutorController.Instruction { text = "step" + i, size = 0.1f, skip = i == 1, target = new GameObject("Target" + i) };
			tutor.instructions[i].target.transform.position = new Vector3(100 * i, 50, 7);
		}
		return tutor;
	}

	[Fact]
	public void TutorStepsOnEachClickPassingSkipsAndStoresItsEnd()
	{
		TutorController tutor = Tutor("steps");
		Frames(1.1f);
		Assert.Equal("step0", tutor.infolabel.text);
		// The pointer reaches the target's x and y, with z at 0 rather than the target's 7.
		Near(new Vector3(0, 50, 0), tutor.tutorsprite.transform.position);
		Click();
		Assert.Equal("step2", tutor.infolabel.text);
		Frames(1.1f);
		Near(new Vector3(200, 50, 0), tutor.tutorsprite.transform.position);
		Near(new Vector3(250, 250, 1), tutor.tutorsprite.transform.localScale);
		Click();
		Assert.False(tutor.tutorsprite.gameObject.activeSelf);
		Assert.False(tutor.infolabel.gameObject.activeSelf);
		// The completion key is "tutordone_" followed by the tutor id.
		Assert.Equal(1, PlayerPrefs.GetInt("tutordone_steps"));
		Frames(1);
		Assert.False(Alive(tutor));
	}

	[Fact]
	public void TutorAlreadyDoneRemovesItselfAtStart()
	{
		PlayerPrefs.SetInt("tutordone_done", 1);
		TutorController tutor = Tutor("done");
		Frames();
		Assert.False(Alive(tutor));
		// The label stays empty, so no step was shown before removal.
		Assert.Equal(string.Empty, tutor.infolabel.text);
	}
}
