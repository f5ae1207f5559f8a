/*
 * Drives the deer's player controller through a test host that sets axes, presses buttons and
 * steps frames or seconds, then asserts position, grounding, facing, fired animator parameters and
 * played sounds. Each test starts from the level the GameTest base builds, so expected coordinates
 * depend on where that level places the deer, the camera and the bush. Crate builds a pushable box
 * for the push and pull cases. The platform test wires a foot trigger and a child pass-through
 * zone by hand before stepping. The last test checks the separate KancilController on its own
 * object.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void DeerWalksTurnsOnGroundAndJumpsOnceWithinAFifthOfASecond()
    {
        PlayerController kancil = Level();
        Host.SetAxis("Horizontal", 1);
        Host.Frame();
        // One frame at full right input must leave x at 30.18, to three decimals.
        Assert.Equal(30.18f, kancil.transform.position.x, 3);
        Assert.True(kancil.grounded);
        Host.SetAxis("Horizontal", -1);
        Host.Frame();
        Assert.False(kancil.isFacingRight);

        Host.SetAxis("Horizontal", 0);
        Host.Press("Jump");
        // The 0.04 s run is enough for the press to fire the jump and play exactly one sound.
        Host.Run(0.04f);
        Assert.True(Fired(kancil, "Jump"));
        Assert.Equal(kancil.JumpSound, Assert.Single(kancil.GetComponent<AudioSource>().played));
        Assert.True(kancil.GetComponent<Rigidbody2D>().velocity.y > 0);
        // The rotation is read back in the 0 to 360 range, so 350 is a ten-degree tilt to the
        // right.
        Assert.Equal(350, kancil.transform.eulerAngles.z, 3);
        // This second press comes 0.08 s after the first, and it must play no sound. After 0.16 s
        // more, at 0.24 s, a press plays a second sound.
        Host.Press("Jump");
        Host.Run(0.04f);
        Assert.Single(kancil.GetComponent<AudioSource>().played);
        Host.Run(0.16f);
        Host.Press("Jump");
        Host.Run(0.04f);
        Assert.Equal(2, kancil.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void FootRaysGroundTheDeerOnlyNearAPlatformAndItNeitherTurnsNorJumpsInTheAir()
    {
        PlayerController kancil = Level();
        Move(kancil, 30, 3);
        Host.Frame();
        Assert.False(kancil.grounded);
        Move(kancil, 140.5f, 3);
        Host.Frame();
        Assert.False(kancil.grounded);
        // At x 500 with y 0.5 the deer still reads as not grounded. It gets no ground here, so the
        // left input and the jump press below must change neither facing nor animator state.
        Move(kancil, 500, 0.5f);
        Host.SetAxis("Horizontal", -1);
        Host.Press("Jump");
        Host.Run(0.04f);
        Assert.False(kancil.grounded);
        Assert.True(kancil.isFacingRight);
        Assert.False(Fired(kancil, "Jump"));
    }

    [Fact]
    public void TiltIsClampedToTwentyFiveDegrees()
    {
        PlayerController kancil = Level();
        kancil.transform.eulerAngles = new Vector3(0, 0, 40);
        Host.Frame();
        // 40 degrees is clamped down to 25.
        Assert.Equal(25, kancil.transform.eulerAngles.z, 3);
        kancil.transform.eulerAngles = new Vector3(0, 0, 300);
        Host.Frame();
        // 300 degrees equals minus 60. It is clamped to minus 25, which reads back as 335.
        Assert.Equal(335, kancil.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void TouchSticksMoveTheDeerAndJumpNeedsThePullButtonHeldUnderHalfASecond()
    {
        PlayerController kancil = Level();
        kancil.isMobile = true;
        Host.SetTouchAxis("Horizontal", 1);
        Host.Frame();
        Assert.Equal(30.18f, kancil.transform.position.x, 3);
        Host.SetTouchAxis("Horizontal", 0);
        // A vertical touch value of 11 alone, with no pull button down, must not fire the jump.
        Host.SetTouchAxis("Vertical", 11);
        Host.Frame();
        Assert.False(Fired(kancil, "Jump"));
        Host.SetTouchAxis("Vertical", 0);
        kancil.MulaiNarik();
        // With the pull held 0.6 s, longer than half a second, the same vertical value still fires
        // no jump. After releasing and pressing again, one frame is enough.
        Host.Run(0.6f);
        Host.SetTouchAxis("Vertical", 11);
        Host.Frame();
        Assert.False(Fired(kancil, "Jump"));
        kancil.BerentiNarik();
        kancil.MulaiNarik();
        Host.Frame();
        Assert.True(Fired(kancil, "Jump"));
    }

    /// <summary>
    /// Places a 1 by 1 box centred at height 0.5 on the Barang tag and layer, with a Rigidbody2D,
    /// so the deer can detect and move it.
    /// </summary>
    static GameObject Crate(float x)
    {
        GameObject crate = Obj("Peti", x, 0.5f, 1, 1, false);
        crate.tag = "Barang";
        crate.layer = LayerMask.NameToLayer("Barang");
        crate.AddComponent<Rigidbody2D>();
        return crate;
    }

    [Fact]
    public void DeerPushesACrateAndPullsItSlowlyWhileTarikIsHeld()
    {
        PlayerController kancil = Level();
        GameObject crate = Crate(32.6f);
        Host.Frame();
        Assert.True(Fired(kancil, "IsPushing"));
        Assert.Same(crate, kancil.Barang);

        Host.Press("Tarik");
        Host.Frame();
        Host.SetAxis("Horizontal", -1);
        Host.Frame();
        Assert.True(Fired(kancil, "IsPulling"));
        Assert.True(kancil.isFacingRight);
        // While pulling, the deer keeps facing right and Speed drops from 3 to 1. So one frame
        // moves the crate from 32.6 to 32.5 and the deer from 30 to 29.98.
        Assert.Equal(1, kancil.Speed);
        Assert.Equal(32.5f, crate.transform.position.x, 3);
        Assert.Equal(29.98f, kancil.transform.position.x, 3);

        Host.Release("Tarik");
        Host.SetAxis("Horizontal", 0);
        Host.Frame();
        Assert.False(Fired(kancil, "IsPulling") || Fired(kancil, "IsPushing"));
        Assert.Equal(3, kancil.Speed);
    }

    [Fact]
    public void TouchPullDragsUntilReleasedAndTheMonkeySceneBushStopsDragging()
    {
        PlayerController kancil = Level();
        GameObject crate = Crate(32.6f);
        kancil.MulaiNarik();
        Host.Frame();
        Host.SetAxis("Horizontal", -1);
        Host.Frame();
        Assert.True(Fired(kancil, "IsPulling"));
        kancil.BerentiNarik();
        // BerentiNarik clears IsPulling at once, with no frame stepped.
        Assert.False(Fired(kancil, "IsPulling"));

        kancil.isInSceneMonkey = true;
        Host.SetAxis("Horizontal", 0);
        Host.Press("Tarik");
        Move(Host.Find("Semak").transform, 30, 0.5f);
        // DiAtas is static and is reset below, so the flag does not leak into other tests.
        BW_pindahground.DiAtas = true;
        Host.Frame();
        Assert.True(kancil.GetComponent<SemakKancil>().lagiDiBelakang);
        float x = crate.transform.position.x;
        Host.SetAxis("Horizontal", -1);
        Host.Frame();
        // While lagiDiBelakang holds, left input must not drag the crate at all.
        Assert.Equal(x, crate.transform.position.x);
        BW_pindahground.DiAtas = false;
        Host.Frame();
        Assert.False(kancil.GetComponent<SemakKancil>().lagiDiBelakang);
        Host.Frame();
        // The flag clears one frame after DiAtas goes false, and the drag resumes on the frame
        // after that.
        Assert.True(crate.transform.position.x < x);
    }

    [Fact]
    public void PlatformIsPassableFromBelowSolidUnderfootAndDropsThroughOnDown()
    {
        PlayerController kancil = Level();
        GameObject foot = kancil.GroundCheck[2].gameObject;
        foot.tag = "GroundCheck";
        // The third ground-check point becomes a small tagged trigger. The plank's solid collider
        // sits at height 8, with a 4 by 1 JumpInteraktif zone as its child at the same spot.
        Scenes.Box(foot, 0.2f, 0.2f, true);
        GameObject plank = Obj("Papan", 30, 8, 4, 0.4f, false);
        Collider2D solid = plank.GetComponent<Collider2D>();
        GameObject pass = Obj("Lewat", 0, 0, 4, 1);
        pass.transform.SetParent(plank.transform);
        Move(pass.transform, 30, 8);
        pass.AddComponent<JumpInteraktif>();
        Collider2D body = kancil.GetComponent<Collider2D>();
        Host.Frame();
        // From below, the plank's collider ignores the deer's body so it can jump through.
        // Standing on top re-enables it, and down input ignores it again.
        Assert.True(Physics2D.GetIgnoreCollision(solid, body));

        Move(kancil, 30, 8.5f);
        Host.Frame();
        Assert.False(Physics2D.GetIgnoreCollision(solid, body));
        Host.SetAxis("Vertical", -1);
        Host.Frame();
        Assert.True(Physics2D.GetIgnoreCollision(solid, body));

        Host.SetAxis("Vertical", 0);
        Move(kancil, 30, 0.5f);
        Host.Frame();
        Move(kancil, 30, 8.5f);
        Host.Frame();
        Assert.False(Physics2D.GetIgnoreCollision(solid, body));
        // Dropping below and coming back up restores solid footing. GroundDown then sets the
        // ignore directly, with no frame stepped.
        kancil.GroundDown();
        Assert.True(Physics2D.GetIgnoreCollision(solid, body));
    }

    [Fact]
    public void CameraEasesTowardItsTargetKeepsZAndFollowsANewOne()
    {
        Level();
        SmoothFollowCamera2D cam = Get<SmoothFollowCamera2D>("Main Camera");
        Host.Frame();
        float first = cam.transform.position.x;
        // After one frame the camera has moved only part of the way toward x 30.
        Assert.InRange(first, 0.1f, 15);
        Host.Run(2);
        Assert.Equal(30, cam.transform.position.x, 1);
        Assert.Equal(-10, cam.transform.position.z);
        cam.target = Scenes.Obj("Pohon", 40, 5).transform;
        Host.Run(3);
        // A new target at (40, 5) is reached within 0.05 on each axis in 3 s.
        Assert.Equal(new Vector2(40, 5), (Vector2)cam.transform.position, new Near());
        cam.target = null;
        Move(cam, 1, 1);
        Host.Frame();
        // With no target, the camera stays where it was put.
        Assert.Equal(1, cam.transform.position.x);
    }

    /// <summary>
    /// Compares vectors with a 0.05 tolerance on each axis. The constant hash code keeps hashing
    /// consistent with this loose equality.
    /// </summary>
    class Near : System.Collections.Generic.IEqualityComparer<Vector2>
    {
        public bool Equals(Vector2 a, Vector2 b) { return System.Math.Abs(a.x - b.x) < 0.05f && System.Math.Abs(a.y - b.y) < 0.05f; }
        public int GetHashCode(Vector2 v) { return 0; }
    }

    [Fact]
    public void KancilControllerMovesWithHorizontalAndGravity()
    {
        KancilController deer = Scenes.Obj("Kancil2", 0, 10).AddComponent<KancilController>();
        deer.onGroundSpeed = 100;
        deer.gravity = -10;
        Host.SetAxis("Horizontal", 1);
        // Positive speed with right input, plus negative gravity, should move the deer right and
        // down from y 10 within one second.
        Host.Run(1);
        Assert.True(deer.transform.position.x > 0);
        Assert.True(deer.transform.position.y < 10);
    }
}
