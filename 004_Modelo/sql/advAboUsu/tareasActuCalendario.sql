-- advAboUsu: the calendar tasks of actions; the compiled code only counts them (the usage statistics); id is the identity.
CREATE TABLE [dbo].[tareasActuCalendario] (
    [id] int IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_tareasActuCalendario] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
