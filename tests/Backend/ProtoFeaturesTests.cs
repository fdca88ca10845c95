/*
 * Checks the protobuf-generated ProtoFeatures message in three ways: a binary round trip,
 * field-by-field merging and deep cloning. All three start from the fixture built by Features.
 * Each call builds a new instance, so a change made in one test never reaches another.
 */
using Google.Protobuf;
using TalriZo.Network;
using Xunit;

namespace TalriZo.Tests.Backend
{
    public class ProtoFeaturesTests
    {
        /// <summary>
        /// Sets three of the sub-message blocks and leaves StreamData and Retransmission unset; an
        /// empty ProtoCompressionFeature still counts as a present block.
        /// </summary>
        private static ProtoFeatures Features() => new ProtoFeatures
        {
            MultiPayload = new ProtoMultiPayLoadFeature {Activated = true, MaxPayloadSize = 300},
            Compression = new ProtoCompressionFeature(),
            ServerAudioConfig = new ProtoServerAudioConfigFeature()
        };

        [Fact]
        public void FeaturesSurviveBytesWithTheirAbsentBlocks()
        {
            var read = ProtoFeatures.Parser.ParseFrom(Features().ToByteArray());

            Assert.Equal(Features(), read);
            Assert.Equal(300, read.MultiPayload.MaxPayloadSize);
            Assert.NotNull(read.Compression);
            // After parsing, fields that were never set come back as null, while blocks that were
            // set but empty survive as empty objects, as the "compression": { } text shows.
            Assert.Null(read.StreamData);
            Assert.Null(read.Retransmission);
            Assert.Equal("{ \"multiPayload\": { \"activated\": true, \"maxPayloadSize\": 300 }, " +
                         "\"compression\": { }, \"serverAudioConfig\": { } }", read.ToString());
        }

        [Fact]
        public void MergeFromMergesBlocksFieldByField()
        {
            var features = Features();
            // MergeFrom overwrites only the scalars the source sets to non-default values.
            // Activated and MaxPayloadSize keep true and 300, MaxElapsedTimeBetweenPayloads
            // becomes 20, and Compression, absent from the source, stays.
            features.MergeFrom(new ProtoFeatures
            {
                MultiPayload = new ProtoMultiPayLoadFeature {MaxElapsedTimeBetweenPayloads = 20},
                StreamData = new ProtoStreamDataFeature {Activated = true}
            });

            Assert.Equal(new ProtoMultiPayLoadFeature
                {Activated = true, MaxPayloadSize = 300, MaxElapsedTimeBetweenPayloads = 20}, features.MultiPayload);
            Assert.True(features.StreamData.Activated);
            Assert.NotNull(features.Compression);
        }

        [Fact]
        public void CloneIsDeep()
        {
            var features = Features();
            var clone = features.Clone();

            // The original must still read 300 after the clone's nested block changes, which shows
            // Clone copies sub-messages instead of sharing them.
            clone.MultiPayload.MaxPayloadSize = 1;

            Assert.Equal(300, features.MultiPayload.MaxPayloadSize);
            Assert.NotSame(features.Compression, clone.Compression);
        }
    }
}
