/*
 * These tests cover profile pictures. Each picture is a small solid image made with ImageSharp in
 * a fresh temp folder. Its path is handed to the photo picker through Do. The tests then check the
 * stored profilePicUrl and the matching file in the fixture's local FTP folder. The last test
 * converts PNG, BMP and GIF files with JpegProcessor directly.
 */
using Raltetor.Src.Persistence;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Raltetor.Tests;

[Collection("App")]
public class PictureTests
{
    readonly AppFixture app;
    readonly string remoteFolder;

    public PictureTests(AppFixture app)
    {
        this.app = app;
        // Uploaded files are looked up in this local folder under the fixture's FTP root.
        remoteFolder = Path.Combine(app.FtpFolder, "httpdocs/weblinks/raltetor");
    }

    static string MakePicture(Action<SixLabors.ImageSharp.Image, string> save, string extension)
    {
        // Every picture gets its own temp subdirectory, so the fixed file name "bild" never
        // collides.
        string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "bild" + extension);
        using Image<Rgba32> picture = new Image<Rgba32>(40, 30, new Rgba32(200, 30, 30));
        save(picture, path);
        return path;
    }

    static string Png() => MakePicture((picture, path) => picture.SaveAsPng(path), ".png");

    string StoredPicture(string name) => (string)app.Stored("Person", "Name", name).Single()!["profilePicUrl"]!;

    /// <summary>
    /// Maps a public address to its local file by the last path segment, e.g. ".../abc.jpg" becomes
    /// remoteFolder/abc.jpg.
    /// </summary>
    string RemoteFile(string address) => Path.Combine(remoteFolder, address.Split('/').Last());

    /// <summary>
    /// FF D8 FF is the JPEG start-of-image marker. The length check requires at least four bytes.
    /// </summary>
    static bool IsJpeg(byte[] bytes) => bytes.Length > 3 && bytes[0] == 0xFF && bytes[1] == 0xD8 && bytes[2] == 0xFF;

    [Fact]
    public void PickedPictureIsUploadedAsJpegAndShown()
    {
        string name = AppFixture.NewName("upload");
        app.Register(name, "pw");

        Assert.Contains("*** Photo picker", app.Do("tap Img_ProfilePic"));
        // Passing a file path to Do answers the photo picker that the tap opened.
        string screen = app.Do(Png());

        string address = StoredPicture(name);
        Assert.StartsWith((string)AppFixture.Settings["Ftp"]!["PublicUrl"]!, address);
        Assert.EndsWith(".jpg", address);
        // The source was a PNG, so the upload must have been converted, not copied.
        Assert.True(IsJpeg(File.ReadAllBytes(RemoteFile(address))));
        Assert.Contains($"Img_ProfilePic: {address}\n", screen);
    }

    [Fact]
    public void PickingAnotherPictureReplacesTheFirst()
    {
        string name = AppFixture.NewName("replace");
        app.Register(name, "pw");
        app.Do("tap Img_ProfilePic", Png());
        string first = StoredPicture(name);

        app.Do("tap Img_ProfilePic", Png());
        string second = StoredPicture(name);
        Assert.NotEqual(first, second);
        // Replacing a picture deletes the earlier file from the server.
        Assert.False(File.Exists(RemoteFile(first)));
        Assert.True(File.Exists(RemoteFile(second)));

        string notAPicture = Path.Combine(Directory.CreateTempSubdirectory().FullName, "notiz.txt");
        File.WriteAllText(notAPicture, "kein Bild");
        // A file that is not an image raises an error alert. It also removes the current picture
        // and falls back to the default address.
        string failed = app.Do("tap Img_ProfilePic", notAPicture);
        Assert.Contains("*** Alert: Fehler", failed);
        Assert.False(File.Exists(RemoteFile(second)));
        Assert.EndsWith("/default.jpg", StoredPicture(name));
        Assert.Contains($"Img_ProfilePic: {StoredPicture(name)}\n", failed);
    }

    [Fact]
    public void CancelledPickerChangesNothing()
    {
        string name = AppFixture.NewName("cancel");
        app.Register(name, "pw");
        app.Do("tap Img_ProfilePic", Png());
        string address = StoredPicture(name);

        // An empty string answers the picker as cancelled. The address and file must stay as they
        // were.
        Assert.Contains($"Img_ProfilePic: {address}\n", app.Do("tap Img_ProfilePic", ""));
        Assert.Equal(address, StoredPicture(name));
        Assert.True(File.Exists(RemoteFile(address)));
    }

    [Fact]
    public void DeletedAccountTakesItsPictureAlongButNeverTheDefault()
    {
        string name = AppFixture.NewName("gone");
        app.Register(name, "pw");
        app.Do("tap Img_ProfilePic", Png());
        string address = StoredPicture(name);
        app.Do("tab 4", "tap Konto löschen", "Ja, löschen!");
        Assert.False(File.Exists(RemoteFile(address)));

        // A default.jpg is placed in the shared folder so it can be seen surviving the deletion of
        // an account that still uses it.
        File.WriteAllText(Path.Combine(remoteFolder, "default.jpg"), "default");
        app.Register(AppFixture.NewName("default"), "pw");
        app.Do("tab 4", "tap Konto löschen", "Ja, löschen!");
        Assert.True(File.Exists(Path.Combine(remoteFolder, "default.jpg")));
    }

    [Fact]
    public async Task JpegProcessorTurnsEveryFormatIntoJpeg()
    {
        JpegProcessor processor = new JpegProcessor();
        Assert.True(IsJpeg(await processor.Process(Png())));
        Assert.True(IsJpeg(await processor.Process(MakePicture((picture, path) => picture.SaveAsBmp(path), ".bmp"))));
        Assert.True(IsJpeg(await processor.Process(MakePicture((picture, path) => picture.SaveAsGif(path), ".gif"))));
    }
}
