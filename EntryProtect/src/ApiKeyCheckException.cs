/*
 * Signals a failed API key check as an UnauthorizedAccessException, so handlers for that base type
 * also catch it.
 */
using System;

public class ApiKeyCheckException : UnauthorizedAccessException
{
    public ApiKeyCheckException() { }
    public ApiKeyCheckException(string message) : base(message) { }
    public ApiKeyCheckException(string message, Exception inner) : base(message, inner) { }
}
