/*
 * Exposes an audio file as a stream of 32-bit float samples. A reader chosen by file extension
 * decodes the source, and a SampleChannel on top of it turns the decoded audio into float samples
 * and applies volume. Length and Position are reported in float-output bytes, but the reader is
 * still seeked in its own source bytes, so both are converted through the per-frame byte sizes
 * taken at construction. Disposal closes the reader and any stream the caller passed in.
 */
using System;
using System.IO;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace Elderix.WindowsIntegration
{
    public class MDMAudioFileReader : WaveStream, ISampleProvider
    {
        private string fileName;
        private WaveStream readerStream; // the waveStream which we will use for all positioning
        private SampleChannel sampleChannel; // sample provider that gives us most stuff we need
        private readonly int destBytesPerSample;
        private readonly int sourceBytesPerSample;
        private readonly long length;
        /// <summary>
        /// Only the Position setter takes this lock; reads do not.
        /// </summary>
        private readonly object lockObject;
        private Stream inputStream;
        private bool _disposedValue;

        private float _initialVolume;
        /// <summary>
        /// The steps must run in this order: the reader has to exist before its format sizes and
        /// the SampleChannel can be derived from it.
        /// </summary>
        public MDMAudioFileReader(string fileName, Stream inputStream = null)
        {
            try
            {
                lockObject = new object();
                this.fileName = fileName;
                this.inputStream = inputStream;
                CreateReaderStream(fileName);
                // Bytes per frame of the source, e.g. 16-bit stereo gives 2 * 2 = 4.
                sourceBytesPerSample = (readerStream.WaveFormat.BitsPerSample / 8) * readerStream.WaveFormat.Channels;
                sampleChannel = new SampleChannel(readerStream, false);
                // SampleChannel produces IEEE float, 4 bytes per sample, so the same stereo source
                // gives 4 * 2 = 8.
                destBytesPerSample = 4 * sampleChannel.WaveFormat.Channels;
                length = SourceToDest(readerStream.Length);
                _initialVolume = this.sampleChannel.Volume;
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected virtual void CreateReaderStream(string fileName)
        {
            if (fileName.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
            {
                if (inputStream != null)
                {
                    readerStream = new WaveFileReader(inputStream);
                }
                else
                {
                    readerStream = new WaveFileReader(fileName);
                }
                // Compressed WAV data is converted to PCM first. The BlockAlignReductionStream
                // wrapper lets reads and seeks use positions that do not fall on the codec's block
                // boundaries.
                if (readerStream.WaveFormat.Encoding != WaveFormatEncoding.Pcm && readerStream.WaveFormat.Encoding != WaveFormatEncoding.IeeeFloat)
                {
                    readerStream = WaveFormatConversionStream.CreatePcmStream(readerStream);
                    readerStream = new BlockAlignReductionStream(readerStream);
                }
            }
            else if (fileName.EndsWith(".mp3", StringComparison.OrdinalIgnoreCase))
            {
                if (inputStream != null)
                {
                    readerStream = new Mp3FileReader(inputStream);
                }
                else
                {
                    readerStream = new Mp3FileReader(fileName);
                }
            }
            else if (fileName.EndsWith(".aiff"))
            {
                if (inputStream != null)
                {
                    this.readerStream = new AiffFileReader(inputStream);
                }
                else
                {
                    this.readerStream = new AiffFileReader(fileName);
                }
            }
            else
            {
                // fall back to media foundation reader, see if that can play it
                this.readerStream = new MediaFoundationReader(fileName);
            }
        }


        public override WaveFormat WaveFormat
        {
            get { return sampleChannel == null ? null : sampleChannel.WaveFormat; }
        }

        public override long Length
        {
            get { return length; }
        }

        public override long Position
        {
            get { return SourceToDest(readerStream == null ? 0 : readerStream.Position); }
            set
            {
                lock (lockObject)
                {
                    if (readerStream != null)
                    {
                        readerStream.Position = DestToSource(value);
                    }
                }
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var waveBuffer = new WaveBuffer(buffer);
            // WaveBuffer lets the byte array be read as floats, so byte counts and offsets are
            // divided by 4: a count of 4096 asks for 1024 floats. The number of floats read is
            // turned back into bytes on return.
            int samplesRequired = count / 4;
            int samplesRead = Read(waveBuffer.FloatBuffer, offset / 4, samplesRequired);
            return samplesRead * 4;
        }

        public int Read(float[] buffer, int offset, int count)
        {
            if (sampleChannel == null)
            {
                return 0;
            }
            return sampleChannel.Read(buffer, offset, count);
        }

        public float Volume
        {
            // Reports unity gain when there is no sample channel.
            get { return sampleChannel == null ? 1.0f : sampleChannel.Volume; }
            set
            {
                if (sampleChannel != null)
                {
                    sampleChannel.Volume = value;
                }
            }
        }

        private long SourceToDest(long sourceBytes)
        {
            // Converts whole source frames to output bytes and drops any partial frame. With 4
            // source and 8 output bytes per frame, 1000 source bytes give 8 * 250 = 2000. A zero
            // frame size is replaced by 1 so the division cannot fail.
            return destBytesPerSample * (sourceBytes / (sourceBytesPerSample != 0 ? sourceBytesPerSample : 1));
        }

        private long DestToSource(long destBytes)
        {
            // The inverse conversion: 2000 output bytes give 4 * 250 = 1000 source bytes.
            return sourceBytesPerSample * (destBytes / (destBytesPerSample != 0 ? destBytesPerSample : 1));
        }

        public override TimeSpan CurrentTime
        {
            get
            {
                return TimeSpan.FromSeconds((double)Position / WaveFormat?.AverageBytesPerSecond ?? 1);
            }
            set
            {
                if (readerStream != null)
                {
                    // The reader is rewound and flushed before the new position is applied. For
                    // stereo float at 44100 Hz (352800 bytes per second), 2.5 seconds becomes
                    // 882000 output bytes, which DestToSource then maps to source bytes.
                    readerStream.Position = 0;
                    readerStream.Flush();
                }
                Position = (long)(value.TotalSeconds * WaveFormat?.AverageBytesPerSecond ?? 1);
            }
        }

        /// <summary>
        /// Holds the SampleChannel volume read at construction, so callers can restore it after
        /// changing Volume.
        /// </summary>
        public float InitialVolume
        {
            get
            {
                return _initialVolume;
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (!_disposedValue)
                    {
                        // The sample channel is only dropped here, not disposed; the reader
                        // beneath it is closed next.
                        if (sampleChannel != null)
                            sampleChannel = null;
                        if (readerStream != null)
                        {
                            readerStream.Close();
                            readerStream.Dispose();
                            readerStream = null;
                        }
                        if (inputStream != null)
                        {
                            // A stream passed to the constructor is closed here too, so the caller
                            // must not use it after disposal.
                            inputStream.Close();
                            inputStream.Dispose();
                            inputStream = null;
                        }

                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception e)
            {
                // Exceptions during disposal are logged and not rethrown.
                Configuration.log(ILogger.ELogLevel.FATAL, "MDMAudioFileReader", "Dispose():exception:msg:{0},stack:{1}", new object[] { e?.Message ?? "null", e?.StackTrace ?? "null" });
            }
        }

        public void Release()
        {
            // Releases resources the same way as calling Dispose.
            Dispose(true);
        }

    }
}
