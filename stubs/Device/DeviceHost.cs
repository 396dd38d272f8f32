// Device stand-in: not a phone platform, only a plain replacement for one, so that the app's own
// code runs without a screen. It starts the app through MauiProgram.CreateMauiApp() and its own
// window, and does the platform's part: one UI thread, the dispatcher, window and page handlers,
// named font sizes, alerts, prompts, the photo picker and the pages' Appearing, Disappearing and
// Loaded. Screen.cs prints what is shown and carries out the commands.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Media;
using Raltetor.Profile;

namespace Raltetor.Device;

public sealed partial class DeviceHost
{
    static DeviceHost? current;

    readonly UiThread ui = new UiThread();
    readonly TextWriter output;
    TaskCompletionSource<string?>? question;
    Exception? crash;

    DeviceHost(TextWriter output)
    {
        this.output = output;
        ui.Crashed += e => crash ??= e;
    }

    /// <summary>
    /// Starts the app once per process, as the phone does, and shows its first page.
    /// </summary>
    public static DeviceHost Start(TextWriter output)
    {
        if (current != null)
            throw new InvalidOperationException("The app runs once per process.");
        current = new DeviceHost(output);
        current.ui.Invoke(current.Boot);
        current.Settle();
        return current;
    }

    void Boot()
    {
        DispatcherProvider.SetCurrent(new UiDispatcherProvider(ui));
        DependencyService.Register<IFontNamedSizeService, FontSizes>();
        typeof(MediaPicker).GetMethod("SetDefault", BindingFlags.NonPublic | BindingFlags.Static)!
            .Invoke(null, new object[] { new PhotoPicker(this) });

        MauiApp mauiApp = MauiProgram.CreateMauiApp();
        // One scope for the window, as the phone makes one per window.
        IServiceProvider windowServices = new WindowServices(this, mauiApp.Services.CreateScope().ServiceProvider);
        Application app = (Application)mauiApp.Services.GetRequiredService<IApplication>();
        Window window = (Window)((IApplication)app).CreateWindow(null);

        WindowHandler handler = new WindowHandler();
        handler.SetMauiContext(new MauiContext(windowServices));
        ((IElement)window).Handler = handler;
    }

    /// <summary>
    /// Carries out one line: the answer to an open alert, prompt or picker, or else a command.
    /// Returns what the device printed for it.
    /// </summary>
    public string Do(string line)
    {
        if (crash != null)
            throw new InvalidOperationException("The app has crashed.", crash);

        StringWriter printed = new StringWriter();
        lock (output)
        {
            writers.Add(printed);
        }
        try
        {
            if (question != null)
            {
                TaskCompletionSource<string?> answered = question;
                question = null;
                ui.Invoke(() => answered.SetResult(line));
            }
            else
            {
                ui.Invoke(() => Execute(line));
            }
            Settle();
            if (crash != null)
                Print($"Die App ist abgestürzt: {crash}");
            else if (question == null)
                ui.Invoke(() => Print(ShowScreen()));
        }
        finally
        {
            lock (output)
            {
                writers.Remove(printed);
            }
        }
        return printed.ToString();
    }

    /// <summary>
    /// Runs code on the UI thread, where the app's own code runs, and waits until the app is idle.
    /// </summary>
    public void OnUiThread(Action action)
    {
        ui.Invoke(action);
        Settle();
    }

    /// <summary>
    /// Reads lines until "quit" or the end of the input.
    /// </summary>
    public void Run(TextReader input)
    {
        ui.Invoke(() => Print(ShowScreen()));
        string? line;
        while ((line = input.ReadLine()) != null && (question != null || line.Trim() != "quit"))
        {
            Do(line);
            if (crash != null)
                Environment.Exit(1);
        }
    }

    readonly List<TextWriter> writers = new List<TextWriter>();

    void Print(string text)
    {
        lock (output)
        {
            output.WriteLine(text);
            output.Flush();
            foreach (TextWriter writer in writers)
            {
                writer.WriteLine(text);
            }
        }
    }

    /// <summary>
    /// Waits until the app is idle (nothing queued on the UI thread and no async handler
    /// running, or the app waits for an answer), raising the page events on the way.
    /// </summary>
    void Settle()
    {
        bool raised;
        do
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(60);
            DateTime quietSince = DateTime.UtcNow;
            while (DateTime.UtcNow < deadline && crash == null)
            {
                if (!ui.IsIdle && question == null)
                    quietSince = DateTime.UtcNow;
                else if (DateTime.UtcNow - quietSince > TimeSpan.FromMilliseconds(250))
                    break;
                Thread.Sleep(10);
            }
            raised = false;
            if (crash == null && question == null)
                ui.Invoke(() => raised = RaisePageEvents());
        }
        while (raised);
    }

    Task<string?> Ask(string text)
    {
        Print(text);
        question = new TaskCompletionSource<string?>();
        return question.Task;
    }

    async Task<bool> DisplayAlert(Page page, AlertArguments alert)
    {
        string buttons = alert.Accept == null ? $"[{alert.Cancel}]" : $"[{alert.Accept}] [{alert.Cancel}]";
        string text = $"*** Alert: {alert.Title}\n{alert.Message}\n{buttons}";
        if (alert.Accept == null)
        {
            Print(text);
            return false;
        }
        string? answer = await Ask(text + $"\n(answer on the next line: {alert.Accept} or {alert.Cancel})");
        return string.Equals(answer?.Trim(), alert.Accept, StringComparison.OrdinalIgnoreCase);
    }

    async Task<string?> DisplayPrompt(Page page, PromptArguments prompt)
    {
        string? answer = await Ask($"*** Prompt: {prompt.Title}\n{prompt.Message}\n(answer on the next line, an empty line cancels)");
        return string.IsNullOrEmpty(answer) ? null : answer;
    }

    /// <summary>
    /// The window's services, with the alert and prompt that the platform shows.
    /// </summary>
    sealed class WindowServices : IServiceProvider, IKeyedServiceProvider
    {
        readonly DeviceHost device;
        readonly IServiceProvider services;

        public WindowServices(DeviceHost device, IServiceProvider services)
        {
            this.device = device;
            this.services = services;
        }

        public object? GetService(Type serviceType) => services.GetService(serviceType);

        public object? GetKeyedService(Type serviceType, object? serviceKey)
        {
            if (serviceType == typeof(Func<Page, AlertArguments, Task<bool>>))
                return new Func<Page, AlertArguments, Task<bool>>(device.DisplayAlert);
            if (serviceType == typeof(Func<Page, PromptArguments, Task<string?>>))
                return new Func<Page, PromptArguments, Task<string?>>(device.DisplayPrompt);
            return (services as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey);
        }

        public object GetRequiredKeyedService(Type serviceType, object? serviceKey)
            => GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} for {serviceKey}.");
    }

    sealed class WindowHandler : ElementHandler<IWindow, object>
    {
        static readonly IPropertyMapper<IWindow, WindowHandler> Mapper = new PropertyMapper<IWindow, WindowHandler>(ElementMapper)
        {
            // Each page the window shows gets a handler with the window's services.
            [nameof(IWindow.Content)] = (handler, window) =>
            {
                if (window.Content is IView page && page.Handler == null)
                {
                    PageHandler pageHandler = new PageHandler();
                    pageHandler.SetMauiContext(handler.MauiContext!);
                    page.Handler = pageHandler;
                }
            }
        };

        public WindowHandler() : base(Mapper) { }

        protected override object CreatePlatformElement() => new object();
    }

    sealed class PageHandler : ViewHandler<IView, object>
    {
        public PageHandler() : base(ViewMapper) { }

        protected override object CreatePlatformView() => new object();
    }

    sealed class FontSizes : IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 12,
            NamedSize.Medium => 16,
            NamedSize.Large => 22,
            _ => 14,
        };
    }

    /// <summary>
    /// The photo picker asks for a file path on the next line; an empty line cancels.
    /// </summary>
    sealed class PhotoPicker : IMediaPicker
    {
        readonly DeviceHost device;

        public PhotoPicker(DeviceHost device) => this.device = device;

        public bool IsCaptureSupported => false;

        public async Task<FileResult?> PickPhotoAsync(MediaPickerOptions? options = null)
        {
            string? path = await device.Ask("*** Photo picker: the path of a picture (answer on the next line, an empty line cancels)");
            return string.IsNullOrWhiteSpace(path) ? null : new FileResult(path.Trim());
        }

        public Task<List<FileResult>> PickPhotosAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();
        public Task<FileResult?> CapturePhotoAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();
        public Task<FileResult?> PickVideoAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();
        public Task<List<FileResult>> PickVideosAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();
        public Task<FileResult?> CaptureVideoAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();
    }

    sealed class UiDispatcherProvider : IDispatcherProvider
    {
        readonly UiDispatcher dispatcher;

        public UiDispatcherProvider(UiThread ui) => dispatcher = new UiDispatcher(ui);

        public IDispatcher? GetForCurrentThread() => dispatcher;
    }

    sealed class UiDispatcher : IDispatcher
    {
        readonly UiThread ui;

        public UiDispatcher(UiThread ui) => this.ui = ui;

        public bool IsDispatchRequired => Thread.CurrentThread != ui.Thread;

        public bool Dispatch(Action action)
        {
            ui.Post(_ => action(), null);
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Dispatch(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => throw new NotSupportedException("The device has no timers.");
    }

    /// <summary>
    /// The phone's single UI thread: it runs the commands and every continuation posted to it.
    /// </summary>
    sealed class UiThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback callback, object? state)> queue = new();
        int runningHandlers;
        volatile bool working;

        public readonly Thread Thread;
        public event Action<Exception>? Crashed;

        public UiThread()
        {
            Thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            Thread.Start();
        }

        public bool IsIdle => queue.Count == 0 && !working && Volatile.Read(ref runningHandlers) == 0;

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach ((SendOrPostCallback callback, object? state) in queue.GetConsumingEnumerable())
            {
                working = true;
                try
                {
                    callback(state);
                }
                catch (Exception e)
                {
                    Crashed?.Invoke(e);
                }
                finally
                {
                    working = false;
                }
            }
        }

        public override void Post(SendOrPostCallback d, object? state) => queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object? state)
        {
            if (Thread.CurrentThread == Thread)
            {
                d(state);
                return;
            }
            Invoke(() => d(state));
        }

        /// <summary>
        /// Runs the action on the UI thread and waits for it; its exception is thrown here.
        /// </summary>
        public void Invoke(Action action)
        {
            Exception? error = null;
            using ManualResetEventSlim done = new ManualResetEventSlim();
            queue.Add((_ =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            }, null));
            done.Wait();
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(error);
        }

        // The app's async void handlers announce themselves here, so the device knows when they
        // are done; MAUI's own may wait for a platform that is not there, and are not counted.
        public override void OperationStarted()
        {
            if (!FromMaui())
                Interlocked.Increment(ref runningHandlers);
        }

        public override void OperationCompleted()
        {
            if (!FromMaui())
                Interlocked.Decrement(ref runningHandlers);
        }

        static bool FromMaui()
        {
            foreach (StackFrame frame in new StackTrace().GetFrames())
            {
                Assembly? assembly = frame.GetMethod()?.DeclaringType?.Assembly;
                if (assembly != null && assembly != typeof(object).Assembly && assembly != typeof(UiThread).Assembly)
                    return assembly.GetName().Name!.StartsWith("Microsoft.Maui");
            }
            return false;
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
