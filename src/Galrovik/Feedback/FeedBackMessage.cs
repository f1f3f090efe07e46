/*
 * Message carries one text with a Kind and optional extra data, and UserMessage gathers many such
 * messages behind one summary text. UserMessage keeps them in a private list, and each Add or
 * AddRange recomputes its own Kind from the per-kind counts. The per-kind arrays and counts are
 * filtered again on every read. All members are marked for data contract serialization, with text,
 * kind and messages under lowercase names.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Galrovik.Feedback {
  [DataContract]
  public class Message
  {
    /// <summary>
    /// Objeto com informações complementares.
    /// </summary>
    [DataMember]
    public object Data { get; set; }

    [DataMember(Name = "text")]
    public string Text { get; set; }

    [DataMember(Name = "kind")]
    public Kind Kind { get; set; }

    public Message(string message, Kind kind, object data)
    {
      Text = message;
      Kind = kind;
      Data = data;
    }

    public Message(string message, Kind kind) : this(message, kind, null) { }

    public Message() : this(string.Empty, Kind.Success) { }
  }

  [DataContract]
  public class UserMessage : Message
  {
    /// <summary>
    /// Only Add, AddRange and the private Messages setter change this list; every reader gets a
    /// copy.
    /// </summary>
    private List<Message> _messages = new List<Message>();
 
    [DataMember(Name = "messages")]
    public Message[] Messages
    {
      get { return _messages.ToArray(); }
      // The incoming array is copied into a new list, so later adds never write into it.
      private set { _messages = new List<Message>(value); }
    }

    private void UpdateKind()
    {
      // The most severe kind wins: Error, then Warning, then Success, and an empty list gives
      // Information. For example, one warning and two successes give Warning.
      Kind = ErrorCount > 0 ? Kind.Error : WarningCount > 0 ? Kind.Warning : SuccessCount > 0 ? Kind.Success : Kind.Information;
    }

    /// <summary>
    /// Recupera um conjunto de mensagens de erro.
    /// </summary>
    public Message[] Errors
    {
      get { return _messages.Where(m => m.Kind == Kind.Error).ToArray(); }
    }
    /// <summary>
    /// Recupera um conjunto de mensagens de informações.
    /// </summary>
    public Message[] Informations
    {
      get { return _messages.Where(m => m.Kind == Kind.Information).ToArray(); }
    }
    /// <summary>
    /// Recupera um conjunto de mensagens de sucessos.
    /// </summary>
    public Message[] Successes
    {
      get { return _messages.Where(m => m.Kind == Kind.Success).ToArray(); }
    }
    /// <summary>
    /// Recupera um conjunto de mensagens de alerta.
    /// </summary>
    public Message[] Warnings
    {
      get { return _messages.Where(m => m.Kind == Kind.Warning).ToArray(); }
    }
    public UserMessage(string message, Kind kind, object data) : base(message, kind, data) { }
    public UserMessage(string message, Kind kind) : this(message, kind, null) { }

    /// <summary>
    /// Kind is Success until an Add, AddRange or SetText changes it.
    /// </summary>
    public UserMessage() : this(string.Empty, Kind.Success, null) { }

    public int ErrorCount
    {
      get { return Messages.Where(p => p.Kind == Kind.Error).Count(); }
    }

    public int WarningCount
    {
      get { return Messages.Where(p => p.Kind == Kind.Warning).Count(); }
    }
    public int SuccessCount
    {
      get { return Messages.Where(p => p.Kind == Kind.Success).Count(); }
    }

    public int InformationCount
    {
      get { return Messages.Where(p => p.Kind == Kind.Information).Count(); }
    }
    public void AddRange(Message[] messages)
    {
      // A null array makes List.AddRange throw before Kind is recomputed.
      _messages.AddRange(messages);
      UpdateKind();
    }

    public void Add(Message feedBackMessage)
    {
      _messages.Add(feedBackMessage);
      UpdateKind();
    }

    public void Add(string message, Kind kind)
    {
      Add(new Message(message, kind));
      UpdateKind();
    }

    public override string ToString()
    {
      return Text;
    }

    public int Count
    {
      get { return _messages.Count; }
    }

    /// <summary>
    /// Sets Kind directly, overriding the derived value until the next Add or AddRange recomputes
    /// it; the message list is left as it is.
    /// </summary>
    public void SetText(string text, Kind kind)
    {
      Kind = kind;
      Text = text;
    }
  }
}
