// The player's movement, the camera, sprite animation and shadows.
public class PlayerTests : SceneTest
{
    [Fact]
    public void PlayerMovesAtSpeedTurnsAndAnimatesUntilDeath()
    {
        Load("game");
        Transform player = Find("Player").transform;
        SpriteRenderer sprite = Get<SpriteRenderer>("PlayerSprite");
        Input.axes["Horizontal"] = 1;
        Frames(50);
        // Holding right for 50 frames moves the player 5 units along x, 0.1 per frame, and turns
        // the sprite to 270 degrees.
        Assert.Equal(5f, player.position.x, 3);
        Assert.Equal(270f, sprite.transform.localEulerAngles.y, 3);
        // While moving, the walk animation has left its first frame.
        Assert.NotEqual("player_walk_0", sprite.sprite.name);

        Input.axes["Vertical"] = 1;
        Frames(50);
        // With both axes held the motion is normalised: 50 frames give 5 units along the diagonal,
        // 5/√2 ≈ 3.536 on each of x and z, and the sprite faces 225 degrees.
        Assert.Equal(5f + 5f / MathF.Sqrt(2), player.position.x, 3);
        Assert.Equal(5f / MathF.Sqrt(2), player.position.z, 3);
        Assert.Equal(225f, sprite.transform.localEulerAngles.y, 3);

        Input.axes.Clear();
        Frames(1);
        // Releasing the input resets the sprite to walk_0 but keeps the last facing.
        Assert.Equal("player_walk_0", sprite.sprite.name);
        Assert.Equal(225f, sprite.transform.localEulerAngles.y, 3);

        Get<PlayerMove>("Player").PlayerDeath();
        Input.axes["Horizontal"] = -1;
        Vector3 dead = player.position;
        Frames(10);
        // After PlayerDeath the input is ignored; after PlayerRespawn the same input moves the
        // player 1 unit left in ten frames.
        Assert.Equal(dead, player.position);
        Get<PlayerMove>("Player").PlayerRespawn();
        Frames(10);
        Assert.Equal(dead.x - 1f, player.position.x, 3);

        Input.axes.Clear();
        // GoTop moves the player 1 unit along z over ten frames with no input, and Stop holds the
        // player where it is.
        Get<PlayerMove>("Player").GoTop();
        Frames(10);
        Assert.Equal(dead.z + 1f, player.position.z, 3);
        Get<PlayerMove>("Player").Stop();
        Frames(10);
        Assert.Equal(dead.z + 1f, player.position.z, 3);
    }

    [Fact]
    public void CameraKeepsItsOffsetAndLooksAtThePlayer()
    {
        Load("game");
        CameraFollow2D cam = Get<CameraFollow2D>("Camera");
        Input.axes["Horizontal"] = 1;
        Frames(10);
        // The camera keeps the offset (-2, 1, -3) from the player.
        Assert.Equal(Find("Player").transform.position + new Vector3(-2f, 1f, -3f), cam.transform.position);

        Input.axes.Clear();
        cam.lookAtTarget = true;
        Frames(1);
        // Seen from that offset, the player lies in direction (2, -1, 3), so the yaw is atan2(2,
        // 3) ≈ 33.69 degrees.
        Assert.Equal(MathF.Atan2(2f, 3f) * 180f / MathF.PI, cam.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void AnimationRunsOnRealTimeStopsLoopsAndPlaysOneShots()
    {
        Load("game");
        SpriteAnimation animation = Get<SpriteAnimation>("PlayerSprite");
        SpriteRenderer sprite = Get<SpriteRenderer>("PlayerSprite");
        // The animation still advances with timeScale at 0, so it runs on real time.
        Time.timeScale = 0f;
        animation.Play();
        Frames(6);
        Assert.Equal("player_walk_1", sprite.sprite.name);
        animation.Stop();
        // Stop puts back the first sprite at once.
        Assert.Equal("player_walk_0", sprite.sprite.name);

        animation.loop = false;
        animation.Play();
        Frames(50);
        // Without looping, the animation halts on its last sprite, walk_3, and reports that it has
        // ended.
        Assert.Equal("player_walk_3", sprite.sprite.name);
        Assert.True(animation.IsAnimationEnd());

        animation.loop = true;
        // A one-shot list plays through once, and then the animation returns to its own list,
        // which the one-shot has not overwritten.
        animation.SetOneshotSpriteList(new[] { new Sprite { name = "hit_0" }, new Sprite { name = "hit_1" } });
        Frames(6);
        Assert.Equal("hit_1", sprite.sprite.name);
        Frames(5);
        Assert.Equal("player_walk_0", sprite.sprite.name);
        Assert.Equal("player_walk_0", animation.sprites[0].name);
        Frames(10);
        Assert.Equal("player_walk_0", sprite.sprite.name);
    }

    [Fact]
    public void SpriteShadowSetsTheRenderersShadows()
    {
        Load("game");
        // The shadow setup makes the sprite cast shadows but not receive them.
        Assert.True(Get<SpriteRenderer>("PlayerSprite").castShadows);
        Assert.False(Get<SpriteRenderer>("PlayerSprite").receiveShadows);
    }
}
