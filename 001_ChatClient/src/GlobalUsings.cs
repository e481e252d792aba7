// ViewModelClient.cs 直接使用 Bellanex.Interfaces 的类型 (UidType, MessageStatus ...)
global using Bellanex.Interfaces;
// VM.Version 与 System.Version 同名
global using Version = Bellanex.ChatClient.VM.Version;
