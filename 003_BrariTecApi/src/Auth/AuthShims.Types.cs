/*
 * Shapes of a reply holding a success flag, an Error and a list of news entries, each entry
 * carrying text fields and a publish time.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Api.Auth
{
    public class WSResultOfNewsItems
    {
        public bool IsSuccess { get; set; }
        public Error Error { get; set; }
        public List<NewsItem> Content { get; set; }
    }

    public class NewsItem
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
        public string Excerpt { get; set; }
        public string Category { get; set; }
        public DateTime PublishedAt { get; set; }
    }
}
