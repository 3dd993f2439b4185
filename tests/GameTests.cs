using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static, so every test sits in this one class and runs in turn.
public class GameTests
{
    GameObject player;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs first every time: the clock goes
    /// back to 0 and the level is reloaded. Registering again only overwrites the same two scene
    /// entries.
    /// </summary>
    public GameTests()
    {
        Program.RegisterScenes();
        Engine.time = 0;
        SceneManager.LoadScene("gamjam");
        player = GameObject.Find("player");
    }

    static void Key(KeyCode key, bool down)
    {
        Engine.SetKey(key, down);
        Engine.Frame();
    }

    /// <summary>
    /// The name is looked up at each call, and only among active objects.
    /// </summary>
    void Touch(string name) => Engine.Touch(player, GameObject.Find(name));

    Vector2 Velocity => player.GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void MenuStartLoadsTheLevel()
    {
        SceneManager.LoadScene("meny");
        GameObject.Find("menu").GetComponent<meny>().startGame();
        Assert.Equal("gamjam", Engine.scene);
    }

    [Fact]
    public void MenuQuitEndsTheGame()
    {
        SceneManager.LoadScene("meny");
        GameObject.Find("menu").GetComponent<meny>().quitGame();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void WalkFollowsTheHeldKeyAndStopsOnRelease()
    {
        Key(KeyCode.D, true);
        // The scene sets moveSpeed to 5, so D gives +5 and A gives -5.
        Assert.Equal(5, Velocity.x);
        Key(KeyCode.D, false);
        Assert.Equal(0, Velocity.x);
        Key(KeyCode.A, true);
        Assert.Equal(-5, Velocity.x);
        Key(KeyCode.A, false);
    }

    [Fact]
    public void JumpOnlyAgainAfterGroundAndReleaseCutsTheRise()
    {
        Key(KeyCode.Space, true);
        // The scene setup gives a jumpHeight of 8.
        Assert.Equal(8, Velocity.y);
        Key(KeyCode.Space, false);
        Assert.Equal(0, Velocity.y);
        Key(KeyCode.Space, true);
        Assert.Equal(0, Velocity.y);
        Touch("ground");
        // Space is still held from the last press, and this frame after the ground contact is when
        // the jump is allowed again.
        Engine.Frame();
        Assert.Equal(8, Velocity.y);
        Key(KeyCode.Space, false);
    }

    [Fact]
    public void SpikesRespawnAtTheStartStopAndCountADeath()
    {
        // Starting away from the origin while moving shows that both position and velocity are
        // reset.
        player.transform.position = new Vector3(14, 3, 0);
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(5, -2);
        Touch("spikes");
        Assert.Equal(new Vector2(0, 0), (Vector2)player.transform.position);
        Assert.Equal(Vector2.zero, Velocity);
        Assert.Equal(1, player.GetComponent<Movment>().Death);
    }

    [Fact]
    public void CheckpointBecomesTheRespawnAndSwapsItsSprite()
    {
        Touch("checkpoint");
        Assert.Equal("flag-checked", GameObject.Find("checkpoint").GetComponent<SpriteRenderer>().sprite.name);
        // With the checkpoint at x 10 touched, the respawn lands there instead of at (0, 0).
        Touch("spikes");
        Assert.Equal(new Vector2(10, 0), (Vector2)player.transform.position);
    }

    [Fact]
    public void DogIsMetAndItsMessageBlanksAfterFourSeconds()
    {
        var dog = GameObject.Find("dog").GetComponent<Dog>();
        Touch("dog");
        Assert.True(player.GetComponent<Movment>().Dogmoved);
        Assert.StartsWith("I will Always remember you", dog.bestFrind.text);
        Engine.Wait(4);
        Assert.Equal("", dog.bestFrind.text);
    }

    [Fact]
    public void ObstacleStaysUntilTheDogIsMet()
    {
        var obstacle = GameObject.Find("obstacle");
        var leaving = obstacle.GetComponent<obsticale>().leaving;
        Touch("obstacle");
        Assert.StartsWith("Now that you have left", leaving.text);
        Assert.True(obstacle.activeSelf);
        Engine.Wait(4);
        Assert.Equal("", leaving.text);
        // The test expects the same contact to remove the obstacle once meeting the dog has set
        // Dogmoved.
        Touch("dog");
        Touch("obstacle");
        Assert.False(obstacle.activeSelf);
        Assert.Null(obstacle.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void BorkShowsOnlyAfterTheDog()
    {
        var bork = GameObject.Find("bork");
        var message = bork.GetComponent<Bork>().BORK;
        // Place leaves renderers enabled, so the sprite was already hidden by the time the scene
        // finished loading.
        Assert.False(bork.GetComponent<SpriteRenderer>().enabled);
        Touch("bork");
        Assert.False(bork.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("", message.text);
        Touch("dog");
        Touch("bork");
        Assert.True(bork.GetComponent<SpriteRenderer>().enabled);
        Assert.StartsWith("There will always be someone", message.text);
        Engine.Wait(4);
        Assert.Equal("", message.text);
    }

    [Fact]
    public void GoalShowsTheDeathsThenReturnsToTheMenu()
    {
        var endLable = GameObject.Find("goal").GetComponent<Goal>().endLable;
        Touch("spikes");
        Touch("goal");
        // The single spike contact above counts as one death in the message.
        Assert.Equal("Congratulations on completing stage one! You died 1 time(s)", endLable.text);
        // After 3.9 seconds the level is still loaded; the extra 0.1 completes the wait and brings
        // the menu.
        Engine.Wait(3.9f);
        Assert.Equal("gamjam", Engine.scene);
        Engine.Wait(0.1f);
        Assert.Equal("", endLable.text);
        Assert.Equal("meny", Engine.scene);
    }
}
