/*
 * Unit tests for HTTP status classification, error messages built from responses, and the retry
 * backoff delay.
 */
namespace DeepL.Utilities.Tests
{
    using System;
    using System.Net;
    using System.Net.Http;
    using Extensions;
    using Http;
    using Xunit;

    public class HttpTests
    {
        [Fact]
        public void ClassifiesStatusCodes()
        {
            // Status 0 counts as no connection; 599 is still a server error, while 600 falls
            // outside the range.
            Assert.False(HttpStatusCodeClassifier.HasConnection(0));
            Assert.True(HttpStatusCodeClassifier.HasConnection(200));
            Assert.True(HttpStatusCodeClassifier.IsClientError(400));
            Assert.False(HttpStatusCodeClassifier.IsClientError(500));
            Assert.True(HttpStatusCodeClassifier.IsServerError(599));
            Assert.False(HttpStatusCodeClassifier.IsServerError(600));
        }

        [Fact]
        public void ErrorMessageOnlyForFailedResponses()
        {
            var failed = new HttpResponseMessage(HttpStatusCode.NotFound) { ReasonPhrase = "Not Found" };

            Assert.Equal("Not Found (404)", failed.GetErrorMessage());
            // A successful response gives an empty string rather than null.
            Assert.Equal("", new HttpResponseMessage(HttpStatusCode.OK).GetErrorMessage());
        }

        [Fact]
        public void BackoffDoublesWithEachAttempt()
        {
            Assert.Equal(TimeSpan.FromSeconds(1), RetryUtility.ExponentialBackoff(0));
            // The delay is 2 to the power of the attempt, in seconds: attempt 0 gives 1 s and
            // attempt 3 gives 8 s.
            Assert.Equal(TimeSpan.FromSeconds(8), RetryUtility.ExponentialBackoff(3));
        }
    }
}
