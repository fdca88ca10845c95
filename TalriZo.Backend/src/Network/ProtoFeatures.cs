/*
 * Defines three protocol buffer message types for a feature configuration. ProtoFeatures holds
 * seven optional nested feature messages, while ProtoMultiPayLoadFeature and
 * ProtoStreamDataFeature carry flat scalar settings. Each type runs the same cycle: Parser or
 * MergeFrom(CodedInputStream) decodes wire bytes through InternalMergeFrom, and WriteTo encodes
 * through InternalWriteTo. CalculateSize must report exactly the bytes InternalWriteTo emits.
 * Fields left at their default (a null sub-message, false or zero) are never written, so a freshly
 * constructed instance encodes to zero bytes. Unrecognized fields are kept in _unknownFields, and
 * they are written back, compared and hashed along with the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TalriZo.Network {

  #region Messages
  /// <summary>
  /// Container whose seven fields each hold a nested feature message. A null field is left out when
  /// encoding, and after decoding it stays null unless its tag appeared in the input.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ProtoFeatures : pb::IMessage<ProtoFeatures>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser. Its factory makes a new empty ProtoFeatures for each parse, so parsed results
    /// never share an instance.
    /// </summary>
    private static readonly pb::MessageParser<ProtoFeatures> _parser = new pb::MessageParser<ProtoFeatures>(() => new ProtoFeatures());
    /// <summary>
    /// Collects fields whose tags InternalMergeFrom does not recognize. It stays null until such a
    /// field arrives and is written back after the known fields, so a parse-then-encode round trip
    /// keeps that data.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for decoding, for example Parser.ParseFrom on a byte array, which builds an
    /// empty instance and fills it through InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ProtoFeatures> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position 3 in the file-level descriptor's message list. The
      // position follows the order in which messages are declared in the schema, so the index is
      // positional and not tied to the name.
      get { return global::TalriZo.Network.ConfigReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProtoFeatures() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProtoFeatures(ProtoFeatures other) : this() {
      // Deep copy: each present sub-message is duplicated through its own Clone, so later edits to
      // the copy's nested settings do not reach the original. A null field stays null.
      multiPayload_ = other.multiPayload_ != null ? other.multiPayload_.Clone() : null;
      streamData_ = other.streamData_ != null ? other.streamData_.Clone() : null;
      compression_ = other.compression_ != null ? other.compression_.Clone() : null;
      messages_ = other.messages_ != null ? other.messages_.Clone() : null;
      retransmission_ = other.retransmission_ != null ? other.retransmission_.Clone() : null;
      forcedServerAudioOptions_ = other.forcedServerAudioOptions_ != null ? other.forcedServerAudioOptions_.Clone() : null;
      serverAudioConfig_ = other.serverAudioConfig_ != null ? other.serverAudioConfig_.Clone() : null;
      // Copies the preserved unknown fields too, so the clone encodes to the same bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProtoFeatures Clone() {
      return new ProtoFeatures(this);
    }

    /// <summary>Field number for the "multiPayload" field.</summary>
    public const int MultiPayloadFieldNumber = 1;
    /// <summary>
    /// Backs MultiPayload. Null means field 1 is absent, and InternalWriteTo and CalculateSize both
    /// skip it.
    /// </summary>
    private global::TalriZo.Network.ProtoMultiPayLoadFeature multiPayload_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TalriZo.Network.ProtoMultiPayLoadFeature MultiPayload {
      get { return multiPayload_; }
      set {
        // The setter accepts null and stores the reference as given without copying, so the caller
        // and this message share the instance. Assigning null drops field 1 from the next
        // encoding.
        multiPayload_ = value;
      }
    }

    /// <summary>Field number for the "streamData" field.</summary>
    public const int StreamDataFieldNumber = 2;
    /// <summary>
    /// Field 2, encoded under tag 18, which is (2 &lt;&lt; 3) | 2: the field number shifted left
    /// three bits, combined with wire type 2 (length-delimited), the type used for nested messages.
    /// </summary>
    private global::TalriZo.Network.ProtoStreamDataFeature streamData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TalriZo.Network.ProtoStreamDataFeature StreamData {
      get { return streamData_; }
      set {
        streamData_ = value;
      }
    }

    /// <summary>Field number for the "compression" field.</summary>
    public const int CompressionFieldNumber = 3;
    /// <summary>
    /// Field 3, tag 26 = (3 &lt;&lt; 3) | 2.
    /// </summary>
    private global::TalriZo.Network.ProtoCompressionFeature compression_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TalriZo.Network.ProtoCompressionFeature Compression {
      get { return compression_; }
      set {
        compression_ = value;
      }
    }

    /// <summary>Field number for the "messages" field.</summary>
    public const int MessagesFieldNumber = 4;
    /// <summary>
    /// Field 4, tag 34 = (4 &lt;&lt; 3) | 2.
    /// </summary>
    private global::TalriZo.Network.ProtoMessagesFeature messages_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TalriZo.Network.ProtoMessagesFeature Messages {
      get { return messages_; }
      set {
        messages_ = value;
      }
    }

    /// <summary>Field number for the "retransmission" field.</summary>
    public const int RetransmissionFieldNumber = 5;
    /// <summary>
    /// Field 5, tag 42 = (5 &lt;&lt; 3) | 2.
    /// </summary>
    private global::TalriZo.Network.ProtoRetransmissionFeature retransmission_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TalriZo.Network.ProtoRetransmissionFeature Retransmission {
      get { return retransmission_; }
      set {
        retransmission_ = value;
      }
    }

    /// <summary>Field number for the "forcedServerAudioOptions" field.</summary>
    public const int ForcedServerAudioOptionsFieldNumber = 6;
    /// <summary>
    /// Field 6, tag 50 = (6 &lt;&lt; 3) | 2.
    /// </summary>
    private global::TalriZo.Network.ProtoForcedServerAudioOptionsFeature forcedServerAudioOptions_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TalriZo.Network.ProtoForcedServerAudioOptionsFeature ForcedServerAudioOptions {
      get { return forcedServerAudioOptions_; }
      set {
        forcedServerAudioOptions_ = value;
      }
    }

    /// <summary>Field number for the "serverAudioConfig" field.</summary>
    public const int ServerAudioConfigFieldNumber = 7;
    /// <summary>
    /// Field 7, tag 58 = (7 &lt;&lt; 3) | 2. It is the highest field number here, so every tag in
    /// this type fits in one byte.
    /// </summary>
    private global::TalriZo.Network.ProtoServerAudioConfigFeature serverAudioConfig_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TalriZo.Network.ProtoServerAudioConfigFeature ServerAudioConfig {
      get { return serverAudioConfig_; }
      set {
        serverAudioConfig_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // An argument that is not a ProtoFeatures becomes null through the as-cast and therefore
      // compares unequal.
      return Equals(other as ProtoFeatures);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ProtoFeatures other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and null against non-null as unequal before it
      // calls the sub-message's own Equals. Presence therefore matters: an absent field differs
      // from a present but empty one.
      if (!object.Equals(MultiPayload, other.MultiPayload)) return false;
      if (!object.Equals(StreamData, other.StreamData)) return false;
      if (!object.Equals(Compression, other.Compression)) return false;
      if (!object.Equals(Messages, other.Messages)) return false;
      if (!object.Equals(Retransmission, other.Retransmission)) return false;
      if (!object.Equals(ForcedServerAudioOptions, other.ForcedServerAudioOptions)) return false;
      if (!object.Equals(ServerAudioConfig, other.ServerAudioConfig)) return false;
      // Unknown fields take part in equality, so two messages with identical known fields still
      // differ if only one of them carried extra unrecognized data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present field. Absent fields add nothing, so
      // instances that are equal under Equals produce the same value.
      int hash = 1;
      if (multiPayload_ != null) hash ^= MultiPayload.GetHashCode();
      if (streamData_ != null) hash ^= StreamData.GetHashCode();
      if (compression_ != null) hash ^= Compression.GetHashCode();
      if (messages_ != null) hash ^= Messages.GetHashCode();
      if (retransmission_ != null) hash ^= Retransmission.GetHashCode();
      if (forcedServerAudioOptions_ != null) hash ^= ForcedServerAudioOptions.GetHashCode();
      if (serverAudioConfig_ != null) hash ^= ServerAudioConfig.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for diagnostics. The DebuggerDisplay attribute on the class
      // shows the same text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands this message to the stream, which drives the buffer-based InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order. Each present sub-message is written as
      // a one-byte tag followed by a length prefix and its body.
      if (multiPayload_ != null) {
        // Tag 10 is (1 << 3) | 2: field number 1 with wire type 2.
        output.WriteRawTag(10);
        output.WriteMessage(MultiPayload);
      }
      if (streamData_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(StreamData);
      }
      if (compression_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Compression);
      }
      if (messages_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Messages);
      }
      if (retransmission_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Retransmission);
      }
      if (forcedServerAudioOptions_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(ForcedServerAudioOptions);
      }
      if (serverAudioConfig_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(ServerAudioConfig);
      }
      if (_unknownFields != null) {
        // Unrecognized fields are appended after all known fields, in the form they were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must equal exactly the bytes InternalWriteTo produces, because an enclosing message writes
      // this total as the length prefix in front of the body. Changing one method without the
      // other breaks the framing for every reader.
      int size = 0;
      if (multiPayload_ != null) {
        // Adds 1 byte for the tag plus ComputeMessageSize, which counts the length prefix and the
        // nested body. For example, a 5-byte nested body costs 1 + 1 + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MultiPayload);
      }
      if (streamData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(StreamData);
      }
      if (compression_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Compression);
      }
      if (messages_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Messages);
      }
      if (retransmission_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Retransmission);
      }
      if (forcedServerAudioOptions_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ForcedServerAudioOptions);
      }
      if (serverAudioConfig_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ServerAudioConfig);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ProtoFeatures other) {
      // A null source is a no-op, not an error.
      if (other == null) {
        return;
      }
      // Sub-messages merge recursively instead of being replaced. If this side lacks the field, an
      // empty instance is created first, and then the source's set values are folded in, while
      // values the source leaves at default are kept.
      if (other.multiPayload_ != null) {
        if (multiPayload_ == null) {
          // Assigns through the property so the new instance is stored before MergeFrom fills it.
          MultiPayload = new global::TalriZo.Network.ProtoMultiPayLoadFeature();
        }
        MultiPayload.MergeFrom(other.MultiPayload);
      }
      if (other.streamData_ != null) {
        if (streamData_ == null) {
          StreamData = new global::TalriZo.Network.ProtoStreamDataFeature();
        }
        StreamData.MergeFrom(other.StreamData);
      }
      if (other.compression_ != null) {
        if (compression_ == null) {
          Compression = new global::TalriZo.Network.ProtoCompressionFeature();
        }
        Compression.MergeFrom(other.Compression);
      }
      if (other.messages_ != null) {
        if (messages_ == null) {
          Messages = new global::TalriZo.Network.ProtoMessagesFeature();
        }
        Messages.MergeFrom(other.Messages);
      }
      if (other.retransmission_ != null) {
        if (retransmission_ == null) {
          Retransmission = new global::TalriZo.Network.ProtoRetransmissionFeature();
        }
        Retransmission.MergeFrom(other.Retransmission);
      }
      if (other.forcedServerAudioOptions_ != null) {
        if (forcedServerAudioOptions_ == null) {
          ForcedServerAudioOptions = new global::TalriZo.Network.ProtoForcedServerAudioOptionsFeature();
        }
        ForcedServerAudioOptions.MergeFrom(other.ForcedServerAudioOptions);
      }
      if (other.serverAudioConfig_ != null) {
        if (serverAudioConfig_ == null) {
          ServerAudioConfig = new global::TalriZo.Network.ProtoServerAudioConfigFeature();
        }
        ServerAudioConfig.MergeFrom(other.ServerAudioConfig);
      }
      // Unknown fields from both sides are combined rather than one set replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Decodes from the stream into this existing instance and merges with whatever is already
      // set. It does not clear the instance first, so reusing an instance accumulates values.
      input.ReadRawMessage(this);
    }
    /// <summary>
    /// Decoding loop used by both the Parser and MergeFrom(CodedInputStream) paths.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the enclosing
      // length-limited message.
      while ((tag = input.ReadTag()) != 0)
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      } else {
      // Dispatch uses the whole tag, not just the field number. A known field number that arrives
      // with a different wire type therefore falls to default and is kept as an unknown field.
      switch(tag) {
          default:
            // Stores the raw field so it survives a decode-and-encode round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If tag 10 appears more than once in the input, each occurrence merges into the same
            // sub-message instead of replacing it, which is the same rule MergeFrom(ProtoFeatures)
            // applies.
            if (multiPayload_ == null) {
              MultiPayload = new global::TalriZo.Network.ProtoMultiPayLoadFeature();
            }
            // ReadMessage reads the length prefix and parses only that many bytes into the
            // sub-message before control returns to this loop.
            input.ReadMessage(MultiPayload);
            break;
          }
          case 18: {
            if (streamData_ == null) {
              StreamData = new global::TalriZo.Network.ProtoStreamDataFeature();
            }
            input.ReadMessage(StreamData);
            break;
          }
          case 26: {
            if (compression_ == null) {
              Compression = new global::TalriZo.Network.ProtoCompressionFeature();
            }
            input.ReadMessage(Compression);
            break;
          }
          case 34: {
            if (messages_ == null) {
              Messages = new global::TalriZo.Network.ProtoMessagesFeature();
            }
            input.ReadMessage(Messages);
            break;
          }
          case 42: {
            if (retransmission_ == null) {
              Retransmission = new global::TalriZo.Network.ProtoRetransmissionFeature();
            }
            input.ReadMessage(Retransmission);
            break;
          }
          case 50: {
            if (forcedServerAudioOptions_ == null) {
              ForcedServerAudioOptions = new global::TalriZo.Network.ProtoForcedServerAudioOptionsFeature();
            }
            input.ReadMessage(ForcedServerAudioOptions);
            break;
          }
          case 58: {
            if (serverAudioConfig_ == null) {
              ServerAudioConfig = new global::TalriZo.Network.ProtoServerAudioConfigFeature();
            }
            input.ReadMessage(ServerAudioConfig);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Flat settings message with one bool and two int32 values. Each is written only when it differs
  /// from its default.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ProtoMultiPayLoadFeature : pb::IMessage<ProtoMultiPayLoadFeature>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser that builds an empty instance for each decode.
    /// </summary>
    private static readonly pb::MessageParser<ProtoMultiPayLoadFeature> _parser = new pb::MessageParser<ProtoMultiPayLoadFeature>(() => new ProtoMultiPayLoadFeature());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ProtoMultiPayLoadFeature> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 4 in the same descriptor list where ProtoFeatures sits at position 3.
      get { return global::TalriZo.Network.ConfigReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProtoMultiPayLoadFeature() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProtoMultiPayLoadFeature(ProtoMultiPayLoadFeature other) : this() {
      // Plain value copies; scalars need no cloning, and only the unknown fields need a separate
      // copy.
      activated_ = other.activated_;
      maxPayloadSize_ = other.maxPayloadSize_;
      maxElapsedTimeBetweenPayloads_ = other.maxElapsedTimeBetweenPayloads_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProtoMultiPayLoadFeature Clone() {
      return new ProtoMultiPayLoadFeature(this);
    }

    /// <summary>Field number for the "activated" field.</summary>
    public const int ActivatedFieldNumber = 1;
    /// <summary>
    /// Defaults to false. False is never written to the wire, so a reader cannot tell an explicit
    /// false from an absent field.
    /// </summary>
    private bool activated_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Activated {
      get { return activated_; }
      set {
        activated_ = value;
      }
    }

    /// <summary>Field number for the "maxPayloadSize" field.</summary>
    public const int MaxPayloadSizeFieldNumber = 2;
    /// <summary>
    /// Signed 32-bit value. Zero counts as unset and is skipped when writing.
    /// </summary>
    private int maxPayloadSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MaxPayloadSize {
      get { return maxPayloadSize_; }
      set {
        maxPayloadSize_ = value;
      }
    }

    /// <summary>Field number for the "maxElapsedTimeBetweenPayloads" field.</summary>
    public const int MaxElapsedTimeBetweenPayloadsFieldNumber = 3;
    /// <summary>
    /// Field 3, with the same encoding and default rules as MaxPayloadSize.
    /// </summary>
    private int maxElapsedTimeBetweenPayloads_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MaxElapsedTimeBetweenPayloads {
      get { return maxElapsedTimeBetweenPayloads_; }
      set {
        maxElapsedTimeBetweenPayloads_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ProtoMultiPayLoadFeature);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ProtoMultiPayLoadFeature other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compared by value. Because unset and default look the same, a field explicitly set to 0
      // equals one that was never set.
      if (Activated != other.Activated) return false;
      if (MaxPayloadSize != other.MaxPayloadSize) return false;
      if (MaxElapsedTimeBetweenPayloads != other.MaxElapsedTimeBetweenPayloads) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are left out of the hash, matching how InternalWriteTo skips them.
      if (Activated != false) hash ^= Activated.GetHashCode();
      if (MaxPayloadSize != 0) hash ^= MaxPayloadSize.GetHashCode();
      if (MaxElapsedTimeBetweenPayloads != 0) hash ^= MaxElapsedTimeBetweenPayloads.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Activated != false) {
        // Tag 8 is (1 << 3) | 0: field 1 with the varint wire type, followed by a single byte 0 or
        // 1.
        output.WriteRawTag(8);
        output.WriteBool(Activated);
      }
      if (MaxPayloadSize != 0) {
        output.WriteRawTag(16);
        // Tag 16 is (2 << 3) | 0. WriteInt32 emits a varint, and negative values are sign-extended
        // to 64 bits and take 10 bytes.
        output.WriteInt32(MaxPayloadSize);
      }
      if (MaxElapsedTimeBetweenPayloads != 0) {
        // Tag 24 is (3 << 3) | 0.
        output.WriteRawTag(24);
        output.WriteInt32(MaxElapsedTimeBetweenPayloads);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Activated != false) {
        // One tag byte plus one byte for the bool's varint.
        size += 1 + 1;
      }
      if (MaxPayloadSize != 0) {
        // Example: MaxPayloadSize = 300 needs 9 bits, so two varint bytes, and with the tag it
        // adds 1 + 2 = 3. A value of -1 adds 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxPayloadSize);
      }
      if (MaxElapsedTimeBetweenPayloads != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxElapsedTimeBetweenPayloads);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ProtoMultiPayLoadFeature other) {
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite this instance. A merge can turn Activated on but
      // never back to false, and it can never reset either limit to 0.
      if (other.Activated != false) {
        Activated = other.Activated;
      }
      if (other.MaxPayloadSize != 0) {
        MaxPayloadSize = other.MaxPayloadSize;
      }
      if (other.MaxElapsedTimeBetweenPayloads != 0) {
        MaxElapsedTimeBetweenPayloads = other.MaxElapsedTimeBetweenPayloads;
      }
      // Unknown fields from both instances are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Loops until the input or the enclosing message ends.
      while ((tag = input.ReadTag()) != 0)
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      } else {
      switch(tag) {
          default:
            // Any other tag, including these field numbers with an unexpected wire type, is kept
            // as an unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A later occurrence overwrites an earlier one, so if a field repeats in the input,
            // the last value wins.
            Activated = input.ReadBool();
            break;
          }
          case 16: {
            // Reads a varint as a signed 32-bit value, the reverse of WriteInt32 above.
            MaxPayloadSize = input.ReadInt32();
            break;
          }
          case 24: {
            MaxElapsedTimeBetweenPayloads = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Message with a single bool (field 1) plus preserved unknown fields. It follows the same
  /// default-skipping rules as ProtoMultiPayLoadFeature.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ProtoStreamDataFeature : pb::IMessage<ProtoStreamDataFeature>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser that builds an empty instance for each decode.
    /// </summary>
    private static readonly pb::MessageParser<ProtoStreamDataFeature> _parser = new pb::MessageParser<ProtoStreamDataFeature>(() => new ProtoStreamDataFeature());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ProtoStreamDataFeature> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 5 in the same descriptor list.
      get { return global::TalriZo.Network.ConfigReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProtoStreamDataFeature() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProtoStreamDataFeature(ProtoStreamDataFeature other) : this() {
      // Copies the flag by value; only the unknown fields need a separate copy.
      activated_ = other.activated_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProtoStreamDataFeature Clone() {
      return new ProtoStreamDataFeature(this);
    }

    /// <summary>Field number for the "activated" field.</summary>
    public const int ActivatedFieldNumber = 1;
    /// <summary>
    /// Defaults to false, which is never encoded.
    /// </summary>
    private bool activated_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Activated {
      get { return activated_; }
      set {
        activated_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ProtoStreamDataFeature);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ProtoStreamDataFeature other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equal when the flags match and the preserved unknown fields are equal.
      if (Activated != other.Activated) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // False contributes nothing, so an unset instance hashes to 1 unless it has unknown fields.
      if (Activated != false) hash ^= Activated.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Activated != false) {
        // Tag 8 = (1 << 3) | 0, followed by one byte.
        output.WriteRawTag(8);
        output.WriteBool(Activated);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Activated != false) {
        // Always 2 bytes when set: the tag and the bool value.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ProtoStreamDataFeature other) {
      if (other == null) {
        return;
      }
      // Only true is copied over, so merging cannot switch the flag off.
      if (other.Activated != false) {
        Activated = other.Activated;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      } else {
      switch(tag) {
          default:
            // Unrecognized tags are kept for re-encoding.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 repeats in the input, the last value read wins.
            Activated = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
