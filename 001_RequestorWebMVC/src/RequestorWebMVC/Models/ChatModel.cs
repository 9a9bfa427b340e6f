/*
 * Builds a flat chat configuration from a ChatProfile entity, along with the nested classes that
 * carry its form, texts, automations and canned answers. ChatModel.ChatProfileToChatModel does the
 * mapping. It copies colors and flags, fills fixed defaults for some missing colors, and projects
 * the profile's custom fields, automations and answers into the smaller model types below. The
 * caller chooses the texts: it builds them with one of the two ChatTextsModel factories and passes
 * them in. Form and ChatBot stay null when their feature is off. The collections are LINQ queries,
 * so they are evaluated only when enumerated, for example during serialization.
 */
using Requestor.Application.Core.Chat;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Admin.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// This is the target of ChatProfileToChatModel. WebNotifications is never set by the factory.
    /// The Position and DisplayStyle initializers only matter when the model is built some other
    /// way, because the factory overwrites both.
    /// </summary>
    public class ChatModel
    {
        /// <summary>
        /// Returns ChatModel crated for ChatProfile.
        /// </summary>
        /// <param name="culture">If null, texts in chat profile defalt language are returned.</param>
        public static ChatModel ChatProfileToChatModel(ChatProfile chatProfile, ChatTextsModel texts = null, CultureInfo culture = null)
        {
            // Key is the profile key turned into a string. The four message colors fall back to
            // fixed color strings only when the profile value is null; an empty string passes
            // through unchanged. The other colors, such as ButtonBackgroundColor and BorderColor,
            // are copied with no fallback and can be null.
            ChatModel chatM = new ChatModel
            {
                Key = chatProfile.Key.ToString(),
                IsInternal = chatProfile.IsInternal,
                BackgroundColor = chatProfile.BackgroundColor,
                FontColor = chatProfile.Color,
                ButtonColor = chatProfile.ButtonColor,
                OperatorMessageBackgroundColor = chatProfile.OperatorMessageBackgroundColor ?? "#ECECEC",
                OperatorMessageTextColor = chatProfile.OperatorMessageTextColor ?? "#000000",
                GuestMessageBackgroundColor = chatProfile.GuestMessageBackgroundColor ?? "#FBFBFB",
                GuestMessageTextColor = chatProfile.GuestMessageTextColor ?? "#000000",
                ButtonBackgroundColor = chatProfile.ButtonBackgroundColor,
                BorderButtonColor = chatProfile.BorderButtonColor,
                BorderColor = chatProfile.BorderColor,
                BorderRadius = chatProfile.BorderRadius,
                Name = chatProfile.Name,
                Texts = texts,
                Position = chatProfile.Position,
                DisplayStyle = chatProfile.DisplayStyle,
            };

            // When the profile's form is not active, Form stays null. CustomFormFields becomes
            // null when the profile's collection is null, because of the ?. operator.
            if (chatProfile.ActiveForm)
            {
                // Each custom field's Title comes from its localization list through
                // SingleOrDefaultLang, keyed by the culture's two-letter code; for example,
                // culture de-AT passes "de". With no culture the code passed is null, and a field
                // without localizations gets a null Title. The three system fields copy the
                // profile's Show and Required flags directly.
                chatM.Form = new ChatFormModel
                {
                    CustomFormFields = chatProfile.CustomFormFields?.Select(f => new ChatCustomFormFieldModel(f.Id)
                    {
                        Index = f.Index,
                        Title = f.ChatProfileCustomFormFieldLocalizations?.SingleOrDefaultLang(culture?.TwoLetterISOLanguageName)?.Title,
                        Required = f.Required,
                        Type = f.Type,
                    }),
                    TelephoneFormField = new ChatSystemFormFieldModel { Displayed = chatProfile.TelephoneShow, Required = chatProfile.TelephoneRequired },
                    EmailFormField = new ChatSystemFormFieldModel { Displayed = chatProfile.EmailShow, Required = chatProfile.EmailRequired },
                    NameFormField = new ChatSystemFormFieldModel { Displayed = chatProfile.NameShow, Required = chatProfile.NameRequired }
                };
            }

            // The offline form settings are copied whether or not OfflineFormEnabled is true.
            // Readers should check the flag before using the service id, mailbox id or ticket
            // type.
            chatM.OfflineFormEnabled = chatProfile.ActiveOffLineForm;
            chatM.OfflineFormEnableSendEmail = chatProfile.OfflineFormEnableSendEmail;
            chatM.OfflineFormEnableCreateTicket = chatProfile.OfflineFormEnableCreateTicket;
            chatM.OfflineFormTicketType = chatProfile.OfflineFormTicketType;
            chatM.OfflineFormServiceId = chatProfile.OfflineFormServiceTreeId;
            chatM.OfflineFormMailboxId = chatProfile.OfflineFormMailboxId;
            chatM.MaxChatsPerOperator = chatProfile.MaxChatsPerOperator;
            chatM.CallOption = chatProfile.CallOption;
            chatM.HighlighterEnabled = chatProfile.EnableHighlighter;
            // The highlighter colors get the same null-only fallback as the message colors above.
            chatM.HighlighterBorderColor = chatProfile.HighlighterBorderColor ?? "#000000";
            chatM.HighlighterBackgroundColor = chatProfile.HighlighterBackgroundColor ?? "#ECECEC";
            chatM.HighlighterTextColor = chatProfile.HighlighterTextColor ?? "#000000";
            // The profile's WindowSize becomes WidgetSize here. Sound choices are nullable enum
            // values, and the volumes are plain ints copied without any range check.
            chatM.WidgetSize = chatProfile.WindowSize;
            chatM.NewChatSound = chatProfile.NewChatSound;
            chatM.NewChatSoundVolume = chatProfile.NewChatSoundVolume;
            chatM.NewMessageSound = chatProfile.NewMessageSound;
            chatM.NewMessageSoundVolume = chatProfile.NewMessageSoundVolume;
            // The bot's texts are shown only while the profile's bot is enabled.
            if (chatProfile.BotConfiguration != null && chatProfile.BotConfiguration.Enabled)
            {
                // When the bot configuration is missing or disabled, ChatBot stays null; only the
                // bot's form welcome text is carried over.
                chatM.ChatBot = new ChatBotModel { FormWelcomeText = chatProfile.BotConfiguration.FormWelcomeText };
            }
            // Disabled automations are dropped and the rest are sorted by Index. Actions and event
            // conditions inside each automation are sorted by their own Index, while condition
            // values keep their stored order. Example: automations with Index 2, 0 (disabled) and
            // 1 come out as 1, then 2. Conditions come out as a flat list; Parent and Children are
            // not filled. Because the query is deferred, the entity collections are read again
            // each time Automations is enumerated. Unlike CustomFormFields, ChatProfileAutomations
            // is accessed without a null check.
            chatM.Automations = chatProfile.ChatProfileAutomations
                                .Where(au => !au.Disabled)
                                .OrderBy(au => au.Index)
                                .Select(au => new ChatAutomationModel
                                {
                                    Id = au.Id,
                                    EventType = au.EventType,
                                    Actions = au.ChatProfileAutomationActions.OrderBy(ac => ac.Index).Select(ac => new ChatAutomationActionModel
                                    {
                                        ActionType = ac.ActionType,
                                        Text = ac.Text
                                    }),
                                    EventConditions = au.ChatProfileAutomationEventConditions.OrderBy(ec => ec.Index).Select(ec => new ChatAutomationEventConditionModel
                                    {
                                        ConditionField = ec.ConditionField,
                                        ConditionOperator = ec.ConditionOperator,
                                        IsAnd = ec.IsAND,
                                        Values = ec.Values.Select(v => new ChatAutomationEventConditionValueModel
                                        {
                                            ValueDateTime = v.ValueDateTime,
                                            ValueInt = v.ValueInt,
                                            ValueString = v.ValueString
                                        })
                                    })
                                });

            // Answers keep the profile's order and are neither filtered nor sorted. Like
            // Automations, the projection is deferred until enumeration.
            chatM.Answers = chatProfile.ChatProfileAnswers.Select(a => new ChatAnswer
            {
                Shortcut = a.Shortcut,
                Text = a.Text
            });

            return chatM;
        }
        /// <summary>
        /// Holds the profile key in string form, produced by ToString in the factory.
        /// </summary>
        public string Key { get; set; }
        public string Name { get; set; }
        public bool IsInternal { get; set; }
        public string BackgroundColor { get; set; }
        public string FontColor { get; set; }
        public string BorderColor { get; set; }
        public string ButtonBackgroundColor { get; set; }
        public string BorderButtonColor { get; set; }
        public string ButtonColor { get; set; }
        public string OperatorMessageBackgroundColor { get; set; }
        public string OperatorMessageTextColor { get; set; }
        public string GuestMessageBackgroundColor { get; set; }
        public string GuestMessageTextColor { get; set; }
        public int BorderRadius { get; set; }
        public ChatProfileWindowSizeEnum WidgetSize { get; set; }
        /// <summary>
        /// Null when the profile's form is inactive.
        /// </summary>
        public ChatFormModel Form { get; set; }
        public bool OfflineFormEnabled { get; set; }
        public int? MaxChatsPerOperator { get; set; }
        public ChatProfileCallOptions? CallOption { get; set; }
        /// <summary>
        /// Whatever the caller passed to the factory, normally built by a ChatTextsModel factory;
        /// null when none is passed.
        /// </summary>
        public ChatTextsModel Texts { get; set; }
        /// <summary>
        /// Null unless the profile has a bot configuration with Enabled set.
        /// </summary>
        public ChatBotModel ChatBot { get; set; }
        public ChatProfileSoundsEnum? NewChatSound { get; set; }
        public int NewChatSoundVolume { get; set; }
        public ChatProfileSoundsEnum? NewMessageSound { get; set; }
        public int NewMessageSoundVolume { get; set; }
        public IEnumerable<ChatAutomationModel> Automations { get; set; }
        public IEnumerable<ChatAnswer> Answers { get; set; }
        public string OfflineFormServiceId { get; set; }
        public TicketTypeEnum OfflineFormTicketType { get; set; }
        public int OfflineFormMailboxId { get; set; }
        public bool OfflineFormEnableSendEmail { get; set; }
        public bool OfflineFormEnableCreateTicket { get; set; }
        /// <summary>
        /// Not filled by ChatProfileToChatModel; stays null unless a caller assigns it.
        /// </summary>
        public ChatWebNotificationsModel WebNotifications { get; set; }
        public bool HighlighterEnabled { get; set; }
        public string HighlighterBorderColor { get; set; }
        public string HighlighterBackgroundColor { get; set; }
        public string HighlighterTextColor { get; set; }
        /// <summary>
        /// These defaults are replaced by the profile's values whenever the model comes from
        /// ChatProfileToChatModel.
        /// </summary>
        public ChatProfilePositionEnum Position { get; set; } = ChatProfilePositionEnum.RightBottom;
        public ChatProfileDisplayStyleTypeEnum DisplayStyle { get; set; } = ChatProfileDisplayStyleTypeEnum.Rectangle;
    }

    public class ChatWebNotificationsModel
    {
        public bool MessageReceived { get; set; }
        public bool NewChatCreated { get; set; }
    }

    public class ChatFormModel
    {
        public ChatSystemFormFieldModel TelephoneFormField { get; set; }
        public ChatSystemFormFieldModel EmailFormField { get; set; }
        public ChatSystemFormFieldModel NameFormField { get; set; }
        public IEnumerable<ChatCustomFormFieldModel> CustomFormFields { get; set; }
    }

    /// <summary>
    /// Holds the fifteen chat text strings. Both factories copy the same fifteen properties one to
    /// one, from either a ChatProfileLangugeModel or a stored ChatProfileText, with no fallback for
    /// null strings. A property added here is filled only once it is added to both factories.
    /// </summary>
    public class ChatTextsModel
    {
        public static ChatTextsModel ChatProfileLanguageModelToChatTextsModel(ChatProfileLangugeModel langModel)
        {
            return new ChatTextsModel
            {
                FormWelcome = langModel.FormWelcome,
                FormWelcomeOffline = langModel.FormWelcomeOffline,
                OpeningHoursInfo = langModel.OpeningHoursInfo,
                ChatWindow = langModel.ChatWindow,
                ChatButton = langModel.ChatButton,
                ChatButtonOffline = langModel.ChatButtonOffline,
                WaitForOperatorsComing = langModel.WaitForOperatorsComing,
                WaitForSessionsQueue = langModel.WaitForSessionsQueue,
                AllOperatorsAreBusy = langModel.AllOperatorsAreBusy,
                YourQueueOrder = langModel.YourQueueOrder,
                FormButtonForStarting = langModel.FormButtonForStarting,
                FormSendMessage = langModel.FormSendMessage,
                ChatWhenFormPosted = langModel.ChatWhenFormPosted,
                ChatFirstMessage = langModel.ChatFirstMessage,
                HighlighterText = langModel.HighlighterText,
            };
        }

        public static ChatTextsModel ChatProfileTextToChatTextsModel(ChatProfileText chatProfileText)
        {
            return new ChatTextsModel
            {
                FormWelcome = chatProfileText.FormWelcome,
                FormWelcomeOffline = chatProfileText.FormWelcomeOffline,
                OpeningHoursInfo = chatProfileText.OpeningHoursInfo,
                ChatWindow = chatProfileText.ChatWindow,
                ChatButton = chatProfileText.ChatButton,
                ChatButtonOffline = chatProfileText.ChatButtonOffline,
                AllOperatorsAreBusy = chatProfileText.AllOperatorsAreBusy,
                WaitForOperatorsComing = chatProfileText.WaitForOperatorsComing,
                WaitForSessionsQueue = chatProfileText.WaitForSessionsQueue,
                YourQueueOrder = chatProfileText.YourQueueOrder,
                FormButtonForStarting = chatProfileText.FormButtonForStarting,
                FormSendMessage = chatProfileText.FormSendMessage,
                ChatWhenFormPosted = chatProfileText.ChatWhenFormPosted,
                ChatFirstMessage = chatProfileText.ChatFirstMessage,
                HighlighterText = chatProfileText.HighlighterText,
            };
        }

        public string ChatWindow { get; set; }
        public string ChatButton { get; set; }
        public string ChatButtonOffline { get; set; }
        public string WaitForOperatorsComing { get; set; }
        public string AllOperatorsAreBusy { get; set; }
        public string WaitForSessionsQueue { get; set; }
        public string YourQueueOrder { get; set; }
        public string FormWelcome { get; set; }
        public string FormWelcomeOffline { get; set; }
        public string OpeningHoursInfo { get; set; }
        public string FormButtonForStarting { get; set; }
        public string FormSendMessage { get; set; }
        public string ChatWhenFormPosted { get; set; }
        public string ChatFirstMessage { get; set; }
        public string HighlighterText { get; set; }
    }

    /// <summary>
    /// Id is set only through the constructor and has a private setter, so it stays tied to the
    /// profile's custom field and cannot be reassigned after creation.
    /// </summary>
    public class ChatCustomFormFieldModel
    {
        public ChatCustomFormFieldModel(int id)
        {
            Id = id;
        }
        public int Id { get; private set; }
        public int Index { get; set; }
        public bool Required { get; set; }
        public string Title { get; set; }
        public ChatProfileCustomFormFieldType Type { get; set; }
    }

    /// <summary>
    /// The display and required flags for the built-in telephone, email and name fields; the
    /// factory copies them from the profile's matching Show and Required settings.
    /// </summary>
    public class ChatSystemFormFieldModel
    {
        public bool Displayed { get; set; }
        public bool Required { get; set; }
    }

    public class ChatAutomationModel
    {
        public int Id { get; set; }
        public IEnumerable<ChatAutomationEventConditionModel> EventConditions { get; set; }
        public IEnumerable<ChatAutomationActionModel> Actions { get; set; }
        public ChatProfileAutomationEventEventType EventType { get; set; }
    }

    /// <summary>
    /// Parent and Children make the type self-referential, but ChatProfileToChatModel leaves both
    /// null and fills only the flat fields. IsAnd mirrors the entity's IsAND flag.
    /// </summary>
    public class ChatAutomationEventConditionModel
    {
        public ChatAutomationEventConditionModel Parent { get; set; }
        public bool IsAnd { get; set; }
        public ChatProfileAutomationEventConditionOperatorEnum ConditionOperator { get; set; }
        public ChatProfileAutomationEventConditionFieldEnum ConditionField { get; set; }
        public IEnumerable<ChatAutomationEventConditionModel> Children { get; set; }
        public IEnumerable<ChatAutomationEventConditionValueModel> Values { get; set; }
    }

    /// <summary>
    /// The factory copies all three nullable slots from each entity value as they are, without
    /// choosing between them.
    /// </summary>
    public class ChatAutomationEventConditionValueModel
    {
        public int? ValueInt { get; set; }
        public string ValueString { get; set; }
        public DateTime? ValueDateTime { get; set; }
    }

    public class ChatAutomationActionModel
    {
        public string Text { get; set; }
        public ChatProfileAutomationActionEnum ActionType { get; set; }
    }

    public class ChatAnswer
    {
        public string Shortcut { get; set; }
        public string Text { get; set; }
    }
}
